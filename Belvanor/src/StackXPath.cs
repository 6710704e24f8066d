using System.Collections;

namespace Belvanor
{
	/// <summary>
	/// スタックを追加する際、XMLのXPath的な表記でstrigifyする。
	/// <para>XmlConfigurationで使用する。</para>
	/// </summary>
	public class StackXPath : Stack
	{
		/// <summary>
		/// XPath(文字列)化。
		/// </summary>
		/// <returns>XPath。</returns>
		public override string ToString()
		{
			string s = "";
			// A Stack enumerates from the top down, so prepending each name yields a root-first
			// path. Pushing "a" then "b" gives "/a/b".
			foreach(string path in this)
			{
				s = '/' + path + s;
			}
			return s;
		}
	}
}
