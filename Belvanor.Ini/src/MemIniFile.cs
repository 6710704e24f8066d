using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Belvanor.Ini {
	/// <summary>
	/// Keeps the contents of an .ini file in memory.
	/// </summary>
	public class MemIniFile {
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="noLoad">If true, the file in not automatically loaded.</param>
		public MemIniFile(string fileName, bool noLoad) {
			this.fileName=fileName;
			// initialize the list
			list = new ArrayList();
			// Load runs from the base constructor through the virtual LoadValues, so a subclass's
			// SetStrings runs before that subclass's constructor body.
			if(!noLoad)
				// retrieve values
				LoadValues();
		}

		/// <summary>
		/// Constructor for the default filename (path+.ini).
		/// </summary>
		/// <param name="noLoad">If true, the file in not automatically loaded.</param>
		public MemIniFile(bool noLoad) : this(Path.ChangeExtension(Application.ExecutablePath, ".ini"), noLoad) {
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public MemIniFile(string fileName) : this(fileName, false) {
		}


		/// <summary>
		/// Default constructor for the default filename (path+.ini).
		/// </summary>
		public MemIniFile() : this(false) {
		}

		/// <summary>
		/// Retrieve values from the file.
		/// </summary>
		protected virtual void LoadValues() {
			ArrayList lines=new ArrayList();
			// A missing file still goes through SetStrings with an empty array, which clears
			// everything held in memory.
			if (File.Exists(FileName)) {
				// open the file
				using (StreamReader sr=new StreamReader(FileName)) {
					// read all lines
					while(sr.Peek()!=-1)
						lines.Add(sr.ReadLine());
				}
			}
			// pass the lines
			SetStrings((string[]) lines.ToArray(typeof(string)));
		}

		/// <summary>
		/// Retrieve a section by its name.
		/// </summary>
		/// <param name="name">Name of the section.</param>
		/// <returns>A section.</returns>
		internal Section GetSection(string name) {
			// look for a section with that value
			int pos=FindSection(name);
			// A missing section is created and added here, so reads guard with SectionExists first
			// so that reading never adds empty sections that GetStrings would later write.
			if (pos!=-1) {
				// we found it
				return List[pos] as Section;
			} else {
				// create it and return the new one
				Section s=new Section(name);
				List.Add(s);
				return s;
			}
		}

		/// <summary>
		/// Get the position of a section.
		/// </summary>
		/// <param name="name">Name of the section.</param>
		/// <returns>Index of the section.</returns>
		protected int FindSection(string name) {
			// A throwaway Section is built only to be matched by name through Equals. With
			// duplicate names the first one in List wins.
			return List.IndexOf(new Section(name));
		}

		/// <summary>
		/// Read the string from the specified key in the specified section in the current file.
		/// </summary>
		/// <param name="section">The section in the file that the string will be read from.</param>
		/// <param name="ident">The key in the section that the string will be read from.</param>
		/// <param name="def">A default value to be returned if the string is not found.</param>
		/// <returns>A string.</returns>
		public string ReadString(string section, string ident, string def) {
			// check if the section exists
			if(SectionExists(section)) {
				// retrieve it
				Section s=GetSection(section);
				// get the value for the given key
				object o=s.Keys[ident];
				// A stored null reads as def, the same as a missing key.
				if (o!=null)
					// return the string
					return o as string;
				else
					return def;
			} else
				return def;
		}

		/// <summary>
		/// Read an int value from the specified key in the specified section in the current file.
		/// </summary>
		/// <param name="section">The section in the file that the int will be read from.</param>
		/// <param name="ident">The key in the section that the int will be read from.</param>
		/// <param name="def">A default value to be returned if the int is not found.</param>
		/// <returns>An int.</returns>
		public int ReadInteger(string section, string ident, int def) {
			try {
				// A missing key yields "", which makes int.Parse throw FormatException and return
				// def. Only FormatException is caught, so a number outside the int range surfaces
				// as OverflowException.
				return int.Parse(ReadString(section, ident, ""));
			} catch(FormatException) {
				return def;
			}
		}

		/// <summary>
		/// Read a bool value from the specified key in the specified section in the current file.
		/// </summary>
		/// <param name="section">The section in the file that the bool will be read from.</param>
		/// <param name="ident">The key in the section that the Bool will be read from.</param>
		/// <param name="def">A default value to be returned if the bool is not found.</param>
		/// <returns>A bool.</returns>
		public bool ReadBool(string section, string ident, bool def) {
			// Any nonzero integer reads as true. Text such as "true", or an empty value, falls
			// back to def.
			return ReadInteger(section, ident, def ? 1 : 0)==0 ? false : true;
		}

		/// <summary>
		/// Read a float value from the specified key in the specified section in the current file.
		/// </summary>
		/// <param name="section">The section in the file that the float will be read from.</param>
		/// <param name="ident">The key in the section that the Float will be read from.</param>
		/// <param name="def">A default value to be returned if the float is not found.</param>
		/// <returns>A float.</returns>
		public double ReadFloat(string section, string ident, double def) {
			try {
				// Parsing uses the current culture, matching WriteFloat. A file written with ","
				// as the decimal separator reads differently under a "." culture.
				return double.Parse(ReadString(section, ident, ""));
			} catch(FormatException) {
				return def;
			}
		}

		/// <summary>
		/// Read a value from the specified key in the specified section in the current File.
		/// </summary>
		/// <param name="section">The section in the file that the value will be read from.</param>
		/// <param name="ident">The key in the section that the value will be read from.</param>
		/// <param name="def">A default value to be returned if the value is not found.</param>
		/// <returns>A DateTime value.</returns>
		public DateTime ReadDateTime(string section, string ident, DateTime def) {
			try {
				// This parses with the current culture, the same one WriteDateTime formats with.
				return DateTime.Parse(ReadString(section, ident, ""));
			} catch(FormatException) {
				return def;
			}
		}

		/// <summary>
		/// Read a value from the specified key in the specified section in the current File.
		/// </summary>
		/// <param name="section">The section in the file that the value will be read from.</param>
		/// <param name="ident">The key in the section that the value will be read from.</param>
		/// <param name="def">A default value to be returned if the value is not found.</param>
		/// <returns>An Enum.</returns>
		public Enum ReadEnum(string section, string ident, Enum def) {
			string s=ReadString(section, ident, "");
			try {
				// Enum.Parse accepts a member name or a numeric string. An empty value throws
				// ArgumentException, which returns def. def must not be null, since its type picks
				// the enum.
				return (Enum)Enum.Parse(def.GetType(), s);
			} catch(ArgumentException) {
				return def;
			}
		}

		/// <summary>
		/// Read a color from the specified key in the specified section in the current file.
		/// </summary>
		/// <param name="section">The name of the section in the file that the color will be read from.</param>
		/// <param name="ident">The key in the section that the color will be read from.</param>
		/// <param name="def">A default value to be returned if the color is not found.</param>
		/// <returns>A color.</returns>
		public Color ReadColor(string section, string ident, Color def) {
			string colstr=ReadString(section, ident, "");
			// Only an empty value falls back to def. Other text goes straight to FromHtml, which
			// accepts "#RRGGBB" or a known colour name.
			if (colstr=="")
				return def;
			else
				return ColorTranslator.FromHtml(colstr);
		}

		/// <summary>
		/// Write a string to the given key in the given section of the current file.
		/// </summary>
		/// <param name="section">The section in the file that the string will be saved to.</param>
		/// <param name="ident">The key in the section that the string will be saved to.</param>
		/// <param name="value">The string which will be stored in the key.</param>
		public void WriteString(string section, string ident, string value) {
			// look for the given section, and assign the value to its specified key
			GetSection(section).Keys[ident] = value;
		}

		/// <summary>
		/// Write an integer to the given key in the given section of the current file.
		/// </summary>
		/// <param name="section">The section in the file that the int will be saved to.</param>
		/// <param name="ident">The key in the section that the int will be saved to.</param>
		/// <param name="value">The int which will be stored in the key.</param>
		public void WriteInteger(string section, string ident, int value) {
			WriteString(section, ident, value.ToString());
		}

		/// <summary>
		/// Write a float to the given key in the given section of the current file.
		/// </summary>
		/// <param name="section">The section in the file that the float will be saved to.</param>
		/// <param name="ident">The key in the section that the float will be saved to.</param>
		/// <param name="value">The float which will be stored in the key.</param>
		public void WriteFloat(string section, string ident, double value) {
			WriteString(section, ident, value.ToString());
		}

		/// <summary>
		/// Write a bool to the given key in the given section of the current file.
		/// </summary>
		/// <param name="section">The section in the file that the bool will be saved to.</param>
		/// <param name="ident">The key in the section that the bool will be saved to.</param>
		/// <param name="value">The bool which will be stored in the key.</param>
		public void WriteBool(string section, string ident, bool value) {
			// This is stored as "1" or "0" so that ReadBool can read it back through ReadInteger.
			WriteString(section, ident, value ? "1" : "0");
		}

		/// <summary>
		/// Write a DateTime value to the given key in the given section of the current file.
		/// </summary>
		/// <param name="section">The section in the file.</param>
		/// <param name="ident">The key in the section.</param>
		/// <param name="value">The DateTime in the key.</param>
		public void WriteDateTime(string section, string ident, DateTime value) {
			WriteString(section, ident, value.ToString());
		}

		/// <summary>
		/// Write a Enum value to the given key in the given section of the current file.
		/// </summary>
		/// <param name="section">The section in the file.</param>
		/// <param name="ident">The key in the section.</param>
		/// <param name="value">The Enum value to write.</param>
		public void WriteEnum(string section, string ident, Enum value) {
			WriteString(section, ident, value.ToString());
		}

		/// <summary>
		/// Write a Color value to the given key in the given section of the current file.
		/// </summary>
		/// <param name="section">The section in the file.</param>
		/// <param name="ident">The key in the section.</param>
		/// <param name="value">The color value to write.</param>
		public void WriteColor(string section, string ident, Color value) {
			// Known colours are written by name and others as "#RRGGBB". For example, Color.Red is
			// written as "Red".
			WriteString(section, ident, ColorTranslator.ToHtml(value));
		}

		/// <summary>
		/// Check if the specified section exists in the current file.
		/// </summary>
		/// <param name="section">The section in the file that will be checked for existence.</param>
		/// <returns>A bool.</returns>
		public bool SectionExists(string section) {
			return FindSection(section)!=-1;
		}

		/// <summary>
		/// Check if the specified value exists in the specified section of the current file.
		/// </summary>
		/// <param name="section">The section in the file that the value that will be checked for existence.</param>
		/// <param name="ident">The key that that will be checked.</param>
		/// <returns>A bool.</returns>
		public bool ValueExists(string section, string ident) {
			// True only when the key maps to a non-null value. Keys loaded from a file always hold
			// a string, even an empty one.
			return (SectionExists(section) && GetSection(section).Keys[ident]!=null);
		}

		/// <summary>
		/// Get the names of all sections in the current file.
		/// </summary>
		/// <returns>An array of strings containing the sections.</returns>
		public string[] ReadSections() {
			// create an array of strings with the correct number of items to contain all sections
			string[] retstr  = new string[List.Count];
			// for each section...
			for(int i=0;i<List.Count;i++) {
				retstr[i] = (List[i] as Section).Name;
			}
			return retstr;
		}

		/// <summary>
		/// Get a list of keys under a section in the current file.
		/// </summary>
		/// <param name="section">The section in the file to read the keys from.</param>
		/// <returns>An array of all of the keys in the section.</returns>
		public string[] ReadSection(string section) {
			if(SectionExists(section)) {
				// initialize an empty ArrayList
				ArrayList keynames=new ArrayList();
				// get all keys from the given section
				IDictionaryEnumerator enu=GetSection(section).Keys.GetEnumerator();
				// Hashtable enumeration order is arbitrary, so the names come back in no set
				// order.
				while(enu.MoveNext())
					// add as an element in an array (return value)
					keynames.Add(enu.Key);
				// An existing section with no keys gives an empty array.
				return (string[]) keynames.ToArray(typeof(string));
			} else
				return new string[1] { "" };
		}

		/// <summary>
		/// Get a list of key-and-value pairs under a section in the current file.
		/// </summary>
		/// <param name="section">The section in the file to read the keys from.</param>
		/// <returns>An array of all of the keys in the section in key=value pairs.</returns>
		public string[] ReadSectionValues(string section) {
			// Check if the given section exists in the current IniFile
			if(SectionExists(section)) {
				// Initialize an empty ArrayList.
				ArrayList keyvalues=new ArrayList();
				// Get the values of the given section.
				Section sect=GetSection(section);
				// Initialize an enumerator for the given section.
				IDictionaryEnumerator enu=sect.Keys.GetEnumerator();
				// Use that enumerator on all values.
				while(enu.MoveNext())
					// Add the current Key=Value pair to the ArrayList.
					keyvalues.Add(enu.Key+"="+enu.Value);
				// Return the ArrayList converted to an array of strings.
				return (string[]) keyvalues.ToArray(typeof(string));
			} else
				// The given section does not exist. Return an array with one empty string.
				return new string[1] { "" };
		}

		/// <summary>
		/// Delete a key (and its value) in the current file.
		/// </summary>
		/// <param name="section">The section in the file to delete the key from.</param>
		/// <param name="ident">The key in <i>section</i> to delete.</param>
		public void DeleteKey(string section, string ident) {
			// look for the specified section, and remove the specified key in that section
			if (SectionExists(section))
				GetSection(section).Keys.Remove(ident);
		}

		/// <summary>
		/// Erase an entire section in the current file.
		/// </summary>
		/// <param name="section">The section in the file to erase.</param>
		public void EraseSection(string section) {
			// look for the specified section, and remove it
			if (SectionExists(section))
				List.Remove(GetSection(section));
		}

		/// <summary>
		/// Erases all sections and their keys/values from the IniFile object in memory.
		/// Use UpdateFile() to remove all sections from file on disk. 
		/// </summary>
		public void Clear() {
			// This affects memory only. The file changes only when UpdateFile is called.
			List.Clear();
		}

		/// <summary>
		/// Convert the file to lines of strings.
		/// </summary>
		public virtual string[] GetStrings() {
			ArrayList list=new ArrayList();
			foreach (Section s in List) {
				// A blank line separates sections but never comes before the first one.
				if (list.Count!=0)
					list.Add("");
				// add a section name
				list.Add("["+s.Name+"]");
				// get keys for the section
				ArrayList keyNamesList=new ArrayList(s.Keys.Count); 
				// Hashtable order is undefined, so keys are sorted here to make the file output
				// stable. ArrayList.Sort compares strings with the current culture.
				foreach (string key in s.Keys.Keys)
					keyNamesList.Add(key);
				// sort the list
				keyNamesList.Sort();
				// add keys for this section
				foreach (string k in keyNamesList)
					list.Add(k+(s.Keys[k]==null ? "" : "="+s.Keys[k].ToString()));
			}
			// convert to the array
			return (string[]) list.ToArray(typeof(string));
		}

		/// <summary>
		/// Retrieve the values from an array of lines.
		/// </summary>
		public virtual void SetStrings(string[] list) {
			// A line that throws is skipped and the load goes on. A key line before any [header]
			// indexes List[-1], and a repeated key in one section makes Hashtable.Add throw, so
			// the first value of a key is kept.
			Clear();
			// working section
			int sect=-1;
			foreach (string line in list) {
				try {
					string str=line.Trim();
					// This runs on the trimmed line. A header with text after the closing bracket,
					// such as "[x] ;c", is read as a key instead.
					if (str.StartsWith("[") && str.EndsWith("]")) {
						// new section
						sect=List.Add(new Section(str.Substring(1, str.Length-2)));
					} else {
						// exclude empty lines
						if (str.Length>0) {
							// split the string
							int delim=str.IndexOf("=");
							// A bare line with no '=' is stored with an empty value, not null.
							if (delim==-1)
								// no key/value
								(List[sect] as Section).Keys.Add(str, "");
							else
								(List[sect] as Section).Keys.Add(str.Substring(0, delim), str.Substring(delim+1));
						}
					}
				} catch {}
			}
		}

		/// <summary>
		/// Write the contents on the file on disk if the IniFile object is created with its constructor.
		/// </summary>
		public void UpdateFile() {
			// This overwrites the whole file with what is held in memory, with no merge against
			// what is on disk.
			using (StreamWriter sw =new StreamWriter(FileName)) {
				string[] strs=GetStrings();
				foreach (string s in strs)
					sw.WriteLine(s);
			}
		}

		/// <summary>
		/// Change the name of the current file.
		/// </summary>
		/// <param name="fileName">The new name.</param>
		/// <param name="reload">If true, the file is reloaded.</param>
		public void Rename(string fileName, bool reload) {
			// Without reload, the values in memory stay and the next UpdateFile writes them to the
			// new name.
			this.fileName=fileName;
			if (reload) {
				// re-load values from new file
				LoadValues();
			}
		}

		/// <summary>
		/// Read the string from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the string will be read from.</param>
		/// <param name="def">A default value to be returned if the string is not found.</param>
		/// <returns>A string.</returns>
		public string ReadString(string ident, string def) {
			// The overloads without a section argument all use CurrentSection, which starts as
			// "General".
			return ReadString(CurrentSection, ident, def);
		}

		/// <summary>
		/// Read the string from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the string will be read from.</param>
		/// <returns>A string.</returns>
		public string ReadString(string ident) {
			return ReadString(CurrentSection, ident, "");
		}

		/// <summary>
		/// Read the int value from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be read from.</param>
		/// <param name="def">A default value to be returned if the value is not found.</param>
		/// <returns>An int value.</returns>
		public int ReadInteger(string ident, int def) {
			return ReadInteger(CurrentSection, ident, def);
		}

		/// <summary>
		/// Read the int value from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be read from.</param>
		/// <returns>An int value.</returns>
		public int ReadInteger(string ident) {
			return ReadInteger(CurrentSection, ident, 0);
		}

		/// <summary>
		/// Read the bool value from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be read from.</param>
		/// <param name="def">A default value to be returned if the value is not found.</param>
		/// <returns>A bool value.</returns>
		public bool ReadBool(string ident, bool def) {
			return ReadBool(CurrentSection, ident, def);
		}

		/// <summary>
		/// Read the bool value from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be read from.</param>
		/// <returns>A bool value.</returns>
		public bool ReadBool(string ident) {
			return ReadBool(CurrentSection, ident, false);
		}

		/// <summary>
		/// Read the float value from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be read from.</param>
		/// <param name="def">A default value to be returned if the value is not found.</param>
		/// <returns>A float value.</returns>
		public double  ReadFloat(string ident, double def) {
			return ReadFloat(CurrentSection, ident, def);
		}

		/// <summary>
		/// Read the float value from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be read from.</param>
		/// <returns>A float value.</returns>
		public double  ReadFloat(string ident) {
			return ReadFloat(CurrentSection, ident, 0.0);
		}

		/// <summary>
		/// Read a value from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be read from.</param>
		/// <param name="def">A default value to be returned if the value is not found.</param>
		/// <returns>A DateTime value.</returns>
		public DateTime ReadDateTime(string ident, DateTime def) {
			return ReadDateTime(CurrentSection, ident, def);
		}

		/// <summary>
		/// Read a value from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be read from.</param>
		/// <returns>A DateTime value.</returns>
		public DateTime ReadDateTime(string ident) {
			// When the key is missing or unreadable, the default is the time of the call.
			return ReadDateTime(CurrentSection, ident, DateTime.Now);
		}

		/// <summary>
		/// Read an Enum from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the Enum will be read from.</param>
		/// <param name="def">A default value to be returned if the Enum is not found.</param>
		/// <returns>An enum value.</returns>
		public Enum ReadEnum(string ident, Enum def) {
			return ReadEnum(CurrentSection, ident, def);
		}

		/// <summary>
		/// Read a color from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the color will be read from.</param>
		/// <param name="def">A default value to be returned if the color is not found.</param>
		/// <returns>A color.</returns>
		public Color ReadColor(string ident, Color def) {
			return ReadColor(CurrentSection, ident, def);
		}


		/// <summary>
		/// Read a color from the specified key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the color will be read from.</param>
		/// <returns>A color.</returns>
		public Color ReadColor(string ident) {
			// Color.Transparent is the fallback when the key is missing or empty.
			return ReadColor(CurrentSection, ident, Color.Transparent);
		}

		/// <summary>
		/// Write a string to the given key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the string will be saved to.</param>
		/// <param name="value">The string which will be stored in the key.</param>
		public void WriteString(string ident, string value) {
			WriteString(CurrentSection, ident, value);
		}

		/// <summary>
		/// Write an integer to the given key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be saved to.</param>
		/// <param name="value">The value to store.</param>
		public void WriteInteger(string ident, int value) {
			WriteInteger(CurrentSection, ident, value);
		}

		/// <summary>
		/// Write a float to the given key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be saved to.</param>
		/// <param name="value">The value to store.</param>
		public void WriteFloat(string ident, double value) {
			WriteFloat(CurrentSection, ident, value);
		}

		/// <summary>
		/// Write a bool to the given key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section that the value will be saved to.</param>
		/// <param name="value">The value to store.</param>
		public void WriteBool(string ident, bool value) {
			WriteBool(CurrentSection, ident, value);
		}

		/// <summary>
		/// Write a DateTime value to the given key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section.</param>
		/// <param name="value">The value to store.</param>
		public void WriteDateTime(string ident, DateTime value) {
			WriteDateTime(CurrentSection, ident, value);
		}

		/// <summary>
		/// Write an Enum value to the given key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section.</param>
		/// <param name="value">The value to store.</param>
		public void WriteEnum(string ident, Enum value) {
			WriteEnum(CurrentSection, ident, value);
		}

		/// <summary>
		/// Write a Color value to the given key in the current section and file.
		/// </summary>
		/// <param name="ident">The key in the section.</param>
		/// <param name="value">The value to store.</param>
		public void WriteColor(string ident, Color value) {
			WriteColor(CurrentSection, ident, value);
		}

		/// <summary>
		/// Gets the name of the current IniFile.
		/// </summary>
		public string FileName { get { return fileName; } }

		// the name of the current file
		private string fileName;

		// the content of the file
		private ArrayList list;

		/// <summary>
		/// Get the wrapped list.
		/// </summary>
		protected ArrayList List { get { return list; } }

		/// <summary>
		/// Gets or sets the current section.
		/// </summary>
		public string CurrentSection {
			get { return currentSection; }
			set { currentSection=value; }
		}
		// the current section
		private string currentSection="General";
	}

	/// <summary>
	/// Represents a section of an .ini file.
	/// </summary>
	internal class Section {
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="name">Name of the section.</param>
		public Section(string name) {
			this.name=name;
			keys=new Hashtable();
		}

		/// <summary>
		/// Gets the name of the section.
		/// </summary>
		public string Name { get { return name; } }
		// the name of the section
		private string name;

		/// <summary>
		/// Gets the key/value pairs.
		/// </summary>
		public Hashtable Keys { get { return keys; } }
		// the keys
		private Hashtable keys;

		/// <summary>
		/// Sections are equal only by exact, case-sensitive name, so "[General]" and "[general]"
		/// count as two sections. FindSection, EraseSection and the List lookups all depend on
		/// this.
		/// </summary>
		public override bool Equals(object obj) {
			return obj is Section && Name==(obj as Section).Name;
		}

		/// <summary>
		/// This must stay consistent with Equals, which compares only Name.
		/// </summary>
		public override int GetHashCode() {
			return Name.GetHashCode();
		}
	}
}
