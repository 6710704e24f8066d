using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Text;

namespace Belvanor.Ini {
	/// <summary>
	/// Same memory model as the base class, but stored as XML: a root element, then one element per
	/// section holding one element per key.
	/// </summary>
	public class MemXMLFile: MemIniFile {
		/// <summary>
		/// Root of the file.
		/// </summary>
		public string NamesRoot {
			get { return namesRoot; }
			set { namesRoot=value; }
		}
		// the name of the root element
		private string namesRoot="setting";

		public MemXMLFile(string fileName, bool noLoad) : base(fileName, noLoad)  {
		}

		public MemXMLFile(bool noLoad) : base(noLoad) {
		}

		public MemXMLFile(string fileName) : base(fileName) {
		}

		public MemXMLFile() {
		}

		/// <summary>
		/// Convert the file to lines of strings.
		/// </summary>
		public override string[] GetStrings() {
			using (MemoryStream mem=new MemoryStream()) {
				// With a null encoding the writer emits UTF-8 and no encoding attribute, which is
				// why the stream is read back as UTF-8 below.
				XmlTextWriter wr=new XmlTextWriter(mem, null);
				wr.Formatting=Formatting.Indented;
				wr.WriteStartDocument();
				// Section and key names become element names, so a name that is not a valid XML
				// name makes the writer throw.
				wr.WriteStartElement(namesRoot);
				wr.WriteAttributeString("writer", "MemXMLFile");
				foreach (Section s in List) {
					// write section start
					wr.WriteStartElement(s.Name);
					ArrayList keyNamesList=new ArrayList(s.Keys.Count); 
					foreach (string key in s.Keys.Keys)
						keyNamesList.Add(key);
					keyNamesList.Sort();
					// write properties
					foreach (string nm in keyNamesList)
						wr.WriteElementString(nm, s.Keys[nm]==null ? "" : s.Keys[nm].ToString());
					// write section end
					wr.WriteEndElement();
				}
				wr.WriteEndDocument();
				wr.Flush();
				// read the data
				mem.Seek(0, 0);
				using (StreamReader read=new StreamReader(mem, Encoding.UTF8)) {
					ArrayList strlst=new ArrayList();
					string line;
					while ((line=read.ReadLine()) != null)
						strlst.Add(line);
					// return the file
					return (string[]) strlst.ToArray(typeof(string));
				}
			}
		}

		/// <summary>
		/// Retrieve the values from an array of lines.
		/// </summary>
		public override void SetStrings(string[] list) {
			Stack namelst=new Stack();
			string namesroot="";
			int nameslvl=0;
			int sec=-1;
			Clear();
			// The lines are joined with line breaks, so a text value that spans several lines
			// keeps them.
			string xmltext=string.Join("\n", list);
			XmlTextReader rd=new XmlTextReader(new StringReader(xmltext));
			// With no resolver, external entities and DTDs are not fetched.
			rd.XmlResolver=null;
			try {
				while (rd.Read()) {
					switch (rd.NodeType) {
						case XmlNodeType.Element:
							// An empty element such as <a/> is not pushed; it is an empty section, or
							// a key with an empty value inside a section.
							if (rd.IsEmptyElement) {
								if (namesroot=="" && rd.Depth >= 1)
									List.Add(new Section(rd.Name));
								else if (namesroot!="")
									(List[sec] as Section).Keys[rd.Name]="";
							} else {
								namelst.Push(rd.Name);
								// The first open element below the root starts a section. Elements
								// nested inside it are keys whose text is stored under the
								// innermost open element name.
								if (namesroot=="" && rd.Depth >= 1) {
									namesroot=rd.Name;
									nameslvl=rd.Depth;
									sec=List.Add(new Section(rd.Name));
								}
							}
							break;
						case XmlNodeType.EndElement:
							namelst.Pop();
							// The section closes only on the matching end tag at the same depth.
							// After that, the next element at depth 1 or deeper starts a new
							// section.
							if (nameslvl==rd.Depth && namesroot==rd.Name) {
								namesroot="";
								nameslvl=0;
							}
							break;
						case XmlNodeType.Text:
						case XmlNodeType.CDATA:
							(List[sec] as Section).Keys[namelst.Peek().ToString()]=rd.Value;
							break;
					}
				}
			} catch {
			} finally {
				// The reader is closed even when parsing stops partway through.
				rd.Close();
			}
		}
	}
}
