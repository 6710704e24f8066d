using System.IO;
using System.Text;
using System.Drawing;

namespace Belvanor
{
	// ファイル読み込みの独自ライブラリ
	/// <summary>
	/// An original library for reading file.
	/// </summary>
	public class FileLoader
	{

		/// <summary>
		/// <p>Obtain content of the text file.</p>
		/// </summary>
		/// <param name="fileName">The file name of the text file which obtain content of.</param>
		/// <returns>The content of the text file. (By Encoding.Default)</returns>
		public static string TextFile(string fileName)
		{
			// On .NET Framework, Encoding.Default is the system ANSI code page, so the result
			// depends on the machine's locale.
			return TextFile( fileName, Encoding.Default );
		}

		/// <summary>
		/// <p>Obtain content of the text file.</p>
		/// </summary>
		/// <param name="fileName">The file name of the text file which obtain content of.</param>
		/// <param name="encoding">Encoding of the text file.</param>
		/// <returns>The content of the text file.</returns>
		public static string TextFile(string fileName, Encoding encoding)
		{
			// StreamReader still honours a byte order mark in the file, so a BOM can override the
			// encoding passed in.
			using (StreamReader reader = new StreamReader(fileName, encoding))
			{
				return reader.ReadToEnd();
			}
		}

		/// <summary>
		/// <p>Obtain image from the image file.</p>
		/// </summary>
		/// <param name="fileName">The file name of the image file.</param>
		/// <returns>The content image.</returns>
		public static Image ImageFile(string fileName)
		{
			// FileMode.Open throws if the file does not exist. The file is opened for reading only,
			// and the image keeps a copy in memory, since it needs its stream after the file closes.
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				MemoryStream mem = new MemoryStream();
				fs.CopyTo(mem);
				return Image.FromStream(mem);
			}
		}
	}
}
