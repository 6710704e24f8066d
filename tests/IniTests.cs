/*
 * Writes typed values through one MemIniFile or MemXMLFile, then reads them back through a new
 * instance on the same path. The other tests fill an instance from lines with SetStrings to check
 * section listing, deletion, default values and the handling of malformed lines.
 */
using System;
using System.Drawing;
using System.IO;
using Belvanor.Ini;
using Xunit;

namespace Belvanor.Tests
{
	public class IniTests
	{
		static readonly DateTime When = new DateTime(2024, 5, 6, 7, 8, 9);
		static readonly Color Teal = Color.FromArgb(0x12, 0x34, 0x56);

		/// <summary>
		/// Finishes with UpdateFile so the values are in the file before AssertTyped opens it
		/// again.
		/// </summary>
		static void WriteTyped(MemIniFile ini)
		{
			ini.WriteString("One", "Name", "曲名");
			ini.WriteInteger("One", "Count", 42);
			ini.WriteBool("One", "On", true);
			ini.WriteFloat("Two", "Rate", 1.5);
			ini.WriteDateTime("Two", "When", When);
			ini.WriteEnum("Two", "Day", DayOfWeek.Friday);
			ini.WriteColor("Two", "Color", Teal);
			ini.UpdateFile();
		}

		static void AssertTyped(MemIniFile ini)
		{
			Assert.Equal("曲名", ini.ReadString("One", "Name", ""));
			Assert.Equal(42, ini.ReadInteger("One", "Count", 0));
			Assert.True(ini.ReadBool("One", "On", false));
			Assert.Equal(1.5, ini.ReadFloat("Two", "Rate", 0));
			Assert.Equal(When, ini.ReadDateTime("Two", "When", DateTime.MinValue));
			Assert.Equal(DayOfWeek.Friday, ini.ReadEnum("Two", "Day", DayOfWeek.Monday));
			// ARGB values are compared because Color equality also compares the name and kind,
			// which a colour read back from text may not share with the original.
			Assert.Equal(Teal.ToArgb(), ini.ReadColor("Two", "Color", Color.Empty).ToArgb());
		}

		[Fact]
		public void IniFileRoundTripsTypedValues()
		{
			using (TempDir dir = new TempDir())
			{
				WriteTyped(new MemIniFile(dir["a.ini"]));
				AssertTyped(new MemIniFile(dir["a.ini"]));
			}
		}

		[Fact]
		public void XmlFileRoundTripsTypedValues()
		{
			using (TempDir dir = new TempDir())
			{
				WriteTyped(new MemXMLFile(dir["a.xml"]));
				// The XML variant must write a document that starts with an XML declaration.
				Assert.StartsWith("<?xml", File.ReadAllText(dir["a.xml"]));
				AssertTyped(new MemXMLFile(dir["a.xml"]));
			}
		}

		[Fact]
		public void SectionsListDeleteAndDefaults()
		{
			MemIniFile ini = new MemIniFile("unused.ini", true);
			// Section A holds x and y, a blank line separates it from B, and B holds a key z
			// without an equals sign.
			ini.SetStrings(new string[] { "[A]", "x=1", "y=2", "", "[B]", "z" });
			Assert.Equal(new string[] { "A", "B" }, ini.ReadSections());
			string[] keys = ini.ReadSection("A");
			Array.Sort(keys);
			Assert.Equal(new string[] { "x", "y" }, keys);
			// A key written without an equals sign is listed with an empty value.
			Assert.Equal(new string[] { "z=" }, ini.ReadSectionValues("B"));
			// A section that does not exist gives one empty string, not an empty array.
			Assert.Equal(new string[] { "" }, ini.ReadSection("None"));

			ini.DeleteKey("A", "x");
			Assert.Equal("def", ini.ReadString("A", "x", "def"));
			Assert.Equal(2, ini.ReadInteger("A", "y", 0));
			ini.EraseSection("A");
			Assert.Equal(new string[] { "B" }, ini.ReadSections());

			// missing or unreadable values give the default, and reading adds no section
			Assert.Equal(7, ini.ReadInteger("C", "n", 7));
			// The empty value of z cannot be read as a bool or an enum, so both reads return their
			// defaults.
			Assert.True(ini.ReadBool("B", "z", true));
			Assert.Equal(DayOfWeek.Sunday, ini.ReadEnum("B", "z", DayOfWeek.Sunday));
			Assert.Equal(Color.Blue, ini.ReadColor("C", "c", Color.Blue));
			// Reading from the absent section C did not create it.
			Assert.Equal(new string[] { "B" }, ini.ReadSections());
		}

		[Fact]
		public void SetStringsSkipsBadLines()
		{
			MemIniFile ini = new MemIniFile("unused.ini", true);
			// The key before the first section header is dropped, and the lines after it still
			// load.
			ini.SetStrings(new string[] { "k=v", "[A]", "a=1" });
			Assert.Equal(new string[] { "A" }, ini.ReadSections());
			Assert.Equal("1", ini.ReadString("A", "a", ""));

			// a repeated key keeps its first value, and the lines after it still load
			ini.SetStrings(new string[] { "[A]", "a=1", "a=2", "b=3" });
			Assert.Equal("1", ini.ReadString("A", "a", ""));
			Assert.Equal("3", ini.ReadString("A", "b", ""));
		}
	}
}
