using System;
using System.Collections;
using System.IO;

namespace Belvanor.Lib.File
{
	// パスを操作する静的なメソッドを集めている
	/// <summary>
	/// Util functions for path.
	/// </summary>
	public class PathUtils
	{
		private PathUtils() { }

		/// <summary>
		/// <p>Put the path delimiter after.</p>
		/// </summary>
		/// <param name="path">The path which see of trailing blank</param>
		/// <returns>The path which added path delimiter</returns>
		public static string AddPathDelim(string path)
		{
			// Only the platform separator counts. "C:\a" and "C:\a\" both come back as "C:\a\".
			if (path.EndsWith(new string(Path.DirectorySeparatorChar, 1)))
				return path;
			else
				return path + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// <p>Obtain relative path.</p>
		/// </summary>
		/// <param name="baseHref">The criteria path</param>
		/// <param name="destHref">The path for obtain relative path from</param>
		/// <returns>The obtained relative path</returns>
		public static string GetRelativePath(string baseHref, string destHref)
		{
			// Forcing a trailing backslash makes the last base segment an empty string. The ".."
			// count below relies on that extra segment.
			if ( !baseHref.EndsWith("\\"))
			{
				baseHref = baseHref + "\\";
			}
			ArrayList baseSegments = new ArrayList(baseHref.Split('\\'));
			ArrayList destSegments = new ArrayList(destHref.Split('\\'));
			// If the first segments differ (for example different drives), no relative path can be
			// built, so the destination is returned unchanged. Segments are compared without
			// regard to case.
			if (baseSegments[0].ToString().ToLower() != destSegments[0].ToString().ToLower())
				return destHref;
			// Drop the leading segments the two paths share, compared without regard to case.
			while(0 < baseSegments.Count &&
				0 < destSegments.Count &&
				baseSegments[0].ToString().ToLower() == destSegments[0].ToString().ToLower())
			{
				baseSegments.RemoveAt(0);
				destSegments.RemoveAt(0);
			}
			string s = "";
			for (int i = 0; i == baseSegments.Count - 1; i++)
			{
				s += ".\\";
			}
			// One "..\" per base segment left before the empty tail. For base "C:\a\b" and dest
			// "C:\a\c\f.txt", base keeps ["b",""] and dest keeps ["c","f.txt"], giving
			// "..\c\f.txt".
			for (int i = 0; i < baseSegments.Count - 1; i++)
			{
				s += "..\\";
			}
			s += string.Join("\\", (string[]) destSegments.ToArray(typeof(string)));
			return s;
		}

		/// <summary>
		/// <p>Obtain absolute path.</p>
		/// </summary>
		/// <param name="baseHref">The criteria path</param>
		/// <param name="destHref">The path for obtain absolute path from</param>
		/// <returns>The obtained absolute path</returns>
		public static string GetAbsolutePath(string baseHref, string destHref)
		{
			// The base must end with a separator, or Uri resolution replaces its last segment.
			// With it, "C:\a" and "b.txt" give "C:\a\b.txt".
			Uri baseUri = new Uri(AddPathDelim(baseHref));
			return new Uri(baseUri, destHref).LocalPath;
		}
	}

}
