/*
 * Splits a millisecond count into hours, minutes, seconds and milliseconds and formats them.
 */
namespace Belvanor.Text
{
    public class Formatter
    {
        private Formatter() { }

        /// <summary>
        /// ミリ秒を時・分・秒・ミリ秒に分けてformatの{0}～{3}に渡す
        /// </summary>
        public static string TimesTo(string format, int millisecond)
        {
            // Example: 3723456 ms gives 1 hour, 2 minutes, 3 seconds, 456 ms, passed as {0} to
            // {3}.
            int hour = millisecond / 3600000;
            millisecond %= 3600000;
            int minute = millisecond / 60000;
            millisecond %= 60000;
            int second = millisecond / 1000;
            millisecond %= 1000;

            return string.Format(format, hour, minute, second, millisecond);
        }
    }
}
