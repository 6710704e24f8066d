/*
 * Provides static helpers for a settings file: one streams an XML file and collects the text under
 * given element paths, and two copy ListView rows into child elements of an XmlElement and back.
 * The path lookup tracks open elements in a StackXPath, whose ToString gives a root-first path
 * such as "/setting/window/width" to compare with each requested path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Belvanor.Xml
{
	/// <summary>
	/// configurationファイルを操作します。
	/// <para>主にsettingファイル用に編纂されています。</para>
	/// </summary>
	public sealed class XmlConfiguration
	{
		private XmlConfiguration(){}

		/// <summary>
		/// 引数で指定されたXPathに該当するnodeのvalue集合を作成
		/// </summary>
		/// <param name="path">xmlファイルの位置</param>
		/// <param name="xPath">取得するnodeのxpath路線</param>
		/// <returns></returns>
		public static string[] GetTextNodeCollection(string path, params string[] xPath)
		{
			// One result per requested path, each "" until text at that exact path is read; a
			// missing file returns all of them as "".
			string[] res = new string[xPath.Length];
			bool[] done = new bool[xPath.Length];
			for(int i = 0; i < res.Length; i++)
			{
				res[i] = "";
				done[i] = false;
			}

			if(File.Exists(path))
			{
				StackXPath nodeStack = new StackXPath();

				XmlTextReader reader = new XmlTextReader(path);
				reader.XmlResolver = null;
				try
				{
					while(reader.Read())
					{
						bool allDone = false;
						switch(reader.NodeType)
						{
							case XmlNodeType.Element:
								// Self-closing elements are not pushed, because the reader reports
								// no EndElement for them, and that keeps the pushes matched with
								// the pops.
								if(reader.IsEmptyElement == false)
									nodeStack.Push(reader.Name);
								break;
							case XmlNodeType.EndElement:
								string pathNow = nodeStack.ToString();
								for(int i = 0; i < xPath.Length; i++)
								{

									allDone = allDone && done[i];
									if(xPath[i] == pathNow)
										done[i] = true;
								}
								nodeStack.Pop();
								break;
							case XmlNodeType.Text:
							case XmlNodeType.CDATA:
								string name = nodeStack.ToString();
								for(int i = 0; i < xPath.Length; i++)
								{
									// Matching is exact and case-sensitive; when several elements
									// share a path, the last text read wins.
									if(xPath[i] == name)
										res[i] = reader.Value;
									allDone = allDone && res[i] != "";
								}
								break;
							case XmlNodeType.Attribute:
								break;
						}
						if(allDone)break;
					}
				}finally{
					reader.Close();
				}
			}
			return res;
		}

		/// <summary>
		/// ListViewの内容を親ノード以下にnode形式で保存。
		/// (ノード名はsettingファイルに最適化されています)
		/// </summary>
		/// <param name="rootNode">新たなアイテムを追加する親ノード</param>
		/// <param name="listView">ノード化したいListView</param>
		/// <param name="columnName">ListViewの各列に対応する名前</param>
		/// <returns></returns>
		public static XmlElement GetListView(XmlElement rootNode, ListView listView, params string[] columnName)
		{
			foreach(ListViewItem lvItem in listView.Items)
			{
				// Each row becomes an item element with one child per column, e.g.
				// <item><name>a.txt</name><size>12</size></item> for the names {"name", "size"}.
				XmlElement newListItem = rootNode.OwnerDocument.CreateElement("item");
				for(int i = 0; i < listView.Columns.Count; i++)
				{
					// Missing names fall back to the column header's text, encoded as an XML name.
					// Every item needs at least Columns.Count subitems, or the indexer throws.
					XmlElement newListItemSubItem = rootNode.OwnerDocument.CreateElement(columnName.Length > i ? columnName[i] : XmlConvert.EncodeLocalName(listView.Columns[i].Text));
					newListItemSubItem.InnerText = lvItem.SubItems[i].Text;
					newListItem.AppendChild(newListItemSubItem.CloneNode(true));
				}
				rootNode.AppendChild(newListItem.CloneNode(true));
			}
			return rootNode;
		}

		/// <summary>
		/// ノード化したListViewを元に戻す。
		/// </summary>
		/// <param name="rootNode">list</param>
		/// <param name="listView"></param>
		public static void SetListView(XmlElement rootNode, ListView listView)
		{
			foreach(XmlNode item in rootNode.ChildNodes)
			{
				ListViewItem lvi = new ListViewItem();
				foreach(XmlNode subItem in item.ChildNodes)
				{
					lvi.SubItems.Add(subItem.InnerText);
				}
				// A new ListViewItem already holds one subitem for its own text; removing it makes
				// the first saved column the item text.
				lvi.SubItems.RemoveAt(0);
				listView.Items.Add(lvi);
			}
		}
	}
}
