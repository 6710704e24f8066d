using System;

namespace Belvanor
{
	/// <summary>
	/// Util functions for type.
	/// </summary>
	public class TypeUtils
	{
		/// <summary>
		/// Convert string to int.
		/// </summary>
		/// <param name="s">The string which is convert</param>
		/// <param name="def">The return value if convert failed</param>
		/// <returns>The converted int</returns>
		public static int StrToIntDef(string s, int def)
		{
			// Only FormatException maps to def. A null string still throws ArgumentNullException,
			// and an out-of-range value throws OverflowException. Parsing uses the current
			// culture.
			try
			{
				return int.Parse(s);
			}
			catch(FormatException)
			{
				return def;
			}
		}

		/// <summary>
		/// Convert string to double.
		/// </summary>
		/// <param name="s">The string which is convert</param>
		/// <param name="def">The return value if convert failed</param>
		/// <returns>The converted double</returns>
		public static double StrToFloatDef(string s, double def)
		{
			try
			{
				// Same rules as StrToIntDef: null and overflow still throw, and the current
				// culture decides the decimal separator.
				return double.Parse(s);
			}
			catch(FormatException)
			{
				return def;
			}
		}

		/// <summary>
		/// Convert string to DateTime
		/// </summary>
		/// <param name="s">The string which is convert</param>
		/// <param name="def">The return value if convert failed</param>
		/// <returns>The converted DateTime</returns>
		public static DateTime StrToDateTimeDef(string s, DateTime def)
		{
			try
			{
				// The current culture decides how dates are read, so the same text can parse
				// differently on another machine.
				return DateTime.Parse(s);
			}
			catch(FormatException)
			{
				return def;
			}
		}

		/// <summary>
		/// Convert index to enumration value.
		/// </summary>
		/// <param name="index">The index has converted</param>
		/// <param name="type">The type of enumeration</param>
		/// <returns>The converted enumeration value</returns>
		public static Enum IndexToEnum(int index, Type type)
		{
			// index is the underlying value, not the position in the declaration. If no member has
			// that value, GetName returns null and Enum.Parse throws.
			return Enum.Parse(type, Enum.GetName(type, index)) as Enum;
		}
	}
}
