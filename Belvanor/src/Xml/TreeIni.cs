/*
 * Holds an XML settings file in memory under a root element and reads and writes values as text by
 * slash-separated paths. Paths are resolved as URIs under the "xml:" scheme against currentUri,
 * which ChangeCurrent moves. Missing elements along a path are created on access, and changes
 * reach disk only when UpdateFile saves the whole document.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Belvanor.Xml
{
	/// <summary>
	/// パスでレジストリエントリを指定する形式です。
	/// </summary>
	public class TreeIni
	{
		protected const string Scheme = "xml:";
		private XmlDocument doc;
		private string fileName;
		private Uri currentUri;

		/// <summary>
		/// With writeOnly true a missing file is not loaded; any load failure is swallowed, leaving
		/// an empty document that then gets an XML 1.0 declaration and a "setting" root.
		/// </summary>
		public TreeIni(string fileName, bool writeOnly)
		{
			doc = new XmlDocument();
			doc.XmlResolver = null;
			this.fileName = fileName;
			currentUri = new Uri(Scheme+"/");

			try
			{
				if ( !writeOnly || File.Exists(fileName) )
				{
					doc.Load(fileName);
				}
			}
			catch {}
			if ( (doc.FirstChild == null || doc.FirstChild.NodeType != XmlNodeType.XmlDeclaration) )
			{
				doc.InsertBefore(doc.CreateXmlDeclaration("1.0", null, null), doc.FirstChild); 
			}
			if (doc.DocumentElement == null)
			{
				doc.AppendChild(doc.CreateElement("setting"));
			}
		}

		public TreeIni(string fileName) : this(fileName, false){}

		/// <summary>
		/// エントリに値を書き込むメソッドだよー
		/// </summary>
		/// <param name="path"></param>
		/// <param name="content"></param>
		public void Write(string path, string content)
		{
			XmlNode node = PathToNode(path);
			node.InnerText = content;
		}
		public void Write(string path, int content){Write(path, content.ToString());}
		public void Write(string path, long content){Write(path, content.ToString());}
		public void Write(string path, float content){Write(path, content.ToString());}
		public void Write(string path, double content){Write(path, content.ToString());}
		public void Write(string path, bool content){Write(path, content.ToString());}
		public void Write(string path, DateTime content){Write(path, content.ToString());}
		public void Write(string path, Enum content){Write(path, content.ToString());}


		/// <summary>
		/// エントリから値を取り出すメソッd
		/// </summary>
		/// <param name="path"></param>
		/// <param name="def">エントリの内容が空だった場合はdefを返します。</param>
		/// <returns></returns>
		public string Read(string path, string def)
		{
			XmlNode node = PathToNode(path);
			if(node.InnerText == "")
				return def;
			else
				return node.InnerText;
		}

		public int Read(string path, int def)
		{
			try
			{
				// An empty entry becomes "" and fails to parse, so def is returned; Write's
				// ToString and these Parse calls both use the current culture.
				return int.Parse(Read(path, ""));
			}catch(FormatException){return def;}
		}
		public long Read(string path, long def)
		{
			try
			{
				return long.Parse(Read(path, ""));
			}catch(FormatException){return def;}
		}
		public float Read(string path, float def)
		{
			try
			{
				return float.Parse(Read(path, ""));
			}catch(FormatException){return def;}
		}
		public double Read(string path, double def)
		{
			try
			{
				return double.Parse(Read(path, ""));
			}catch(FormatException){return def;}
		}
		public bool Read(string path, bool def)
		{
			try
			{
				return bool.Parse(Read(path, ""));
			}catch(FormatException){return def;}
		}
		public DateTime Read(string path, DateTime def)
		{
			try
			{
				return DateTime.Parse(Read(path, ""));
			}catch(FormatException){return def;}
		}
		public Enum Read(string path, Enum def)
		{
			try
			{
				// Enum.Parse raises ArgumentException for empty or unknown names, so that is
				// caught here; the target type comes from def.
				return (Enum)Enum.Parse(def.GetType(), Read(path, ""));
			}catch(ArgumentException){return def;}
		}

		/// <summary>
		/// ファイルに現在の内容を書き込むよー
		/// </summary>
		public void UpdateFile()
		{
			doc.Save(fileName);
		}

		/// <summary>現在の位置を変更します。 パス形式は相対パスのみ。</summary>
		/// <param name="path"></param>
		public void ChangeCurrent(string path)
		{
			currentUri = new Uri(CurrentUri, path);
		}

		/// <summary>XPathからノードを検索</summary>
		/// <param name="path"></param>
		/// <returns></returns>
		protected XmlNode PathToNode(string path)
		{
			// 現在位置から解決し、無い要素はその場で作成する
			XmlNode node = doc.DocumentElement;
			// Resolution follows URI rules: with current "xml:/app/" the path "size/width" gives
			// /app/size/width, but with current "xml:/app" and no trailing slash it gives
			// /size/width.
			foreach(string segment in new Uri(CurrentUri, path).AbsolutePath.Split(new char[]{'/'}, StringSplitOptions.RemoveEmptyEntries))
			{
				// AbsolutePath escapes characters such as spaces as %20, so each segment is
				// unescaped back to the element name.
				string name = Uri.UnescapeDataString(segment);
				// Takes the first child element with that name, so later duplicates are never
				// reached; Read creates missing elements too.
				XmlNode child = node[name];
				if(child == null)
					child = node.AppendChild(doc.CreateElement(name));
				node = child;
			}
			return node;
		}

		/// <summary>
		/// Drops the "xml:" prefix, so "xml:/app/" reads as "/app/".
		/// </summary>
		public string CurrentPath{get{return CurrentUri.ToString().Remove(0, Scheme.Length);}}
		public Uri CurrentUri{get{return currentUri;}}
	}

	public class ExtendTreeIniWriter
	{
	}
}
