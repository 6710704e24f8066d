/*
 * Tests the Belvanor library helpers: relative and absolute paths, converting strings with a
 * default, time formatting, loading files, XML settings and list views, a file prompt and the
 * path-based TreeIni store. Tests that touch the disk work inside a TempDir. Each assert uses
 * fixed inputs whose expected result can be traced by hand.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Belvanor.Lib.File;
using Belvanor.Text;
using Belvanor.Xml;
using Xunit;

namespace Belvanor.Tests
{
	public class LibTests
	{
		[Fact]
		public void RelativePathFromBase()
		{
			// From C:\a\b the path goes up one level to C:\a, then into c.
			Assert.Equal(@"..\c\f.txt", PathUtils.GetRelativePath(@"C:\a\b", @"C:\a\c\f.txt"));
			// A base with a trailing separator works too, and a file in the base folder gets a .\
			// prefix.
			Assert.Equal(@".\f.txt", PathUtils.GetRelativePath(@"C:\a\", @"C:\a\f.txt"));
			// Drive and folder names are compared without regard to case, so c:\A\b needs two
			// levels up to reach C:\.
			Assert.Equal(@"..\..\f.txt", PathUtils.GetRelativePath(@"c:\A\b", @"C:\f.txt"));
			// another drive cannot be reached relatively
			Assert.Equal(@"D:\f.txt", PathUtils.GetRelativePath(@"C:\a", @"D:\f.txt"));
		}

		[Fact]
		public void AbsolutePathFromBase()
		{
			// Building on the temp path keeps the expected values in the platform's own path form.
			string temp = Path.GetTempPath();
			string baseDir = Path.Combine(temp, "base");
			Assert.Equal(Path.Combine(baseDir, "b.txt"), PathUtils.GetAbsolutePath(baseDir, "b.txt"));
			// ../ climbs out of base, so c.txt resolves directly inside the temp folder.
			Assert.Equal(Path.Combine(temp, "c.txt"), PathUtils.GetAbsolutePath(baseDir, "../c.txt"));
		}

		[Fact]
		public void TypeUtilsConvertOrDefault()
		{
			Assert.Equal(12, TypeUtils.StrToIntDef("12", 7));
			Assert.Equal(7, TypeUtils.StrToIntDef("abc", 7));
			Assert.Equal(0.5, TypeUtils.StrToFloatDef("x", 0.5));
			Assert.Equal(DateTime.MinValue, TypeUtils.StrToDateTimeDef("not a date", DateTime.MinValue));
			// DayOfWeek counts from Sunday at 0, so index 5 is Friday. Index 9 has no member and
			// throws an ArgumentException or a subclass of it.
			Assert.Equal(DayOfWeek.Friday, TypeUtils.IndexToEnum(5, typeof(DayOfWeek)));
			Assert.ThrowsAny<ArgumentException>(() => TypeUtils.IndexToEnum(9, typeof(DayOfWeek)));
		}

		[Fact]
		public void TimesToSplitsMilliseconds()
		{
			// Worked split: 3723004 ms is 1 h (3600000) plus 2 min (120000) plus 3 s (3000) plus 4
			// ms. The four format slots take hours, minutes, seconds and milliseconds.
			Assert.Equal("1:02:03.004", Formatter.TimesTo("{0}:{1:00}:{2:00}.{3:000}", 3723004));
		}

		[Fact]
		public void FileLoaderReadsTextAndImage()
		{
			using (TempDir dir = new TempDir())
			{
				File.WriteAllText(dir["a.txt"], "曲の一覧\n2行目", Encoding.UTF8);
				Assert.Equal("曲の一覧\n2行目", FileLoader.TextFile(dir["a.txt"], Encoding.UTF8));
				File.WriteAllText(dir["b.txt"], "plain", Encoding.ASCII);
				// The overload without an encoding reads the plain ASCII file.
				Assert.Equal("plain", FileLoader.TextFile(dir["b.txt"]));

				using (Bitmap bmp = new Bitmap(3, 2))
					bmp.Save(dir["c.png"], System.Drawing.Imaging.ImageFormat.Png);
				Image image = FileLoader.ImageFile(dir["c.png"]);
				Assert.Equal(new Size(3, 2), image.Size);
				Assert.Throws<FileNotFoundException>(() => FileLoader.ImageFile(dir["none.png"]));

				// a file that another reader holds opens, and the image outlives the file
				using (new FileStream(dir["c.png"], FileMode.Open, FileAccess.Read, FileShare.Read))
					image = FileLoader.ImageFile(dir["c.png"]);
				image.Save(dir["d.png"], System.Drawing.Imaging.ImageFormat.Png);
				Assert.Equal(new Size(3, 2), Image.FromFile(dir["d.png"]).Size);
			}
		}

		[Fact]
		public void XmlConfigurationReadsTextNodes()
		{
			using (TempDir dir = new TempDir())
			{
				File.WriteAllText(dir["s.xml"], "<setting><name>曲</name><list><dir>a</dir><empty/></list></setting>");
				// One value is returned for each path. /setting/dir matches no node and gives an
				// empty string.
				Assert.Equal(new string[] { "曲", "a", "" },
					XmlConfiguration.GetTextNodeCollection(dir["s.xml"], "/setting/name", "/setting/list/dir", "/setting/dir"));
				// A missing file gives one empty string.
				Assert.Equal(new string[] { "" }, XmlConfiguration.GetTextNodeCollection(dir["none.xml"], "/setting/name"));
			}
		}

		[Fact]
		public void ListViewSurvivesXmlNodes()
		{
			ListView source = new ListView();
			source.Columns.Add("名前");
			source.Columns.Add("値");
			source.Items.Add(new ListViewItem(new string[] { "a", "1" }));
			source.Items.Add(new ListViewItem(new string[] { "b", "2" }));
			XmlDocument doc = new XmlDocument();
			// Each list item becomes an item element with one child per column, named by the given
			// names in column order.
			XmlElement root = XmlConfiguration.GetListView(doc.CreateElement("list"), source, "name", "value");
			Assert.Equal("<item><name>a</name><value>1</value></item>", root.FirstChild.OuterXml);
			// a column without a given name is named after its header
			Assert.Equal("<item><name>a</name><値>1</値></item>",
				XmlConfiguration.GetListView(doc.CreateElement("list"), source, "name").FirstChild.OuterXml);

			ListView back = new ListView();
			// The list view is rebuilt from the item elements into a view that starts without
			// columns.
			XmlConfiguration.SetListView(root, back);
			Assert.Equal(2, back.Items.Count);
			Assert.Equal("b", back.Items[1].Text);
			Assert.Equal("2", back.Items[1].SubItems[1].Text);
		}

		[Fact]
		public void FileNamePromptWithoutFilterOpens()
		{
			// close the dialog as soon as it shows
			Timer timer = new Timer();
			timer.Interval = 300;
			timer.Tick += delegate
			{
				foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
					form.Close();
			};
			timer.Start();
			string fileName = "a.txt";
#pragma warning disable 618
			// Warning 618 marks the use of an obsolete member. When the dialog is closed without
			// confirming, the method returns false and fileName keeps its value.
			Assert.False(Belvanor.Dialogs.FrequentlyUseDialogs.PromptForFileName(ref fileName));
#pragma warning restore 618
			timer.Stop();
			Assert.Equal("a.txt", fileName);
		}

		[Fact]
		public void TreeIniRoundTripsByPath()
		{
			using (TempDir dir = new TempDir())
			{
				TreeIni ini = new TreeIni(dir["t.xml"]);
				// Values are addressed by slash-separated paths, and the generic Read picks its
				// type from the default argument.
				ini.Write("/曲/名前", "歌");
				ini.Write("/曲/数", 3);
				ini.Write("/opt/on", true);
				ini.Write("/opt/rate", 2.5);
				ini.Write("/opt/day", DayOfWeek.Friday);
				ini.UpdateFile();

				TreeIni back = new TreeIni(dir["t.xml"]);
				Assert.Equal("歌", back.Read("/曲/名前", ""));
				Assert.Equal(3, back.Read("/曲/数", 0));
				Assert.True(back.Read("/opt/on", false));
				Assert.Equal(2.5, back.Read("/opt/rate", 0.0));
				Assert.Equal(DayOfWeek.Friday, back.Read("/opt/day", DayOfWeek.Monday));

				// a file without an XML declaration loads too
				File.WriteAllText(dir["plain.xml"], "<setting><a>1</a></setting>");
				// Here /a is read from directly under the root element.
				Assert.Equal(1, new TreeIni(dir["plain.xml"]).Read("/a", 0));
			}
		}

		[Fact]
		public void TreeIniRelativePathsAndDefaults()
		{
			TreeIni ini = new TreeIni("unused.xml", true);
			Assert.Equal("/", ini.CurrentPath);
			ini.Write("/a/b/c", "x");
			// The relative path is joined to the current path /, giving /a/b/. Relative Reads and
			// Writes then resolve against it.
			ini.ChangeCurrent("a/b/");
			Assert.Equal("/a/b/", ini.CurrentPath);
			Assert.Equal("x", ini.Read("c", ""));
			ini.Write("c", "y");
			Assert.Equal("y", ini.Read("/a/b/c", ""));

			// A missing path returns the default for each value type.
			Assert.Equal("def", ini.Read("none", "def"));
			Assert.Equal(7, ini.Read("none", 7));
			Assert.Equal(DayOfWeek.Sunday, ini.Read("none", DayOfWeek.Sunday));
		}
	}
}
