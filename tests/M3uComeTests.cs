/*
 * Tests Setting's round trip through its ini file and FileCopyProsecutor's copying. Songs creates
 * real source files and wraps them in MainForm.SongListItem, so the copy runs on the same kind of
 * items the main window passes. The tests cover the playlist contents, the MP3-only filter and a
 * copy stopped by an existing file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Belvanor.m3uCome;
using Xunit;

namespace Belvanor.Tests
{
	public class M3uComeTests
	{
		[Fact]
		public void SettingRoundTripsThroughIni()
		{
			using (TempDir dir = new TempDir())
			{
				// The file does not exist yet, so DirList starts empty.
				Setting setting = new Setting(dir["m.ini"]);
				Assert.Empty(setting.DirList);
				setting.DirList = new string[] { "a", "b" };
				setting.CopyDirectory = "out";
				setting.MP3Only = true;
				setting.AutoTestPlay = true;
				setting.SaveIniFile(dir["m.ini"]);
				// DirList is saved as one line, with a semicolon after every folder.
				Assert.Contains("DirList=a;b;", File.ReadAllLines(dir["m.ini"]));

				Setting back = new Setting(dir["m.ini"]);
				Assert.Equal(new string[] { "a", "b" }, back.DirList);
				Assert.Equal("out", back.CopyDirectory);
				Assert.True(back.MP3Only);
				// CreateM3U was never set, so it reads back as false.
				Assert.False(back.CreateM3U);
				Assert.True(back.AutoTestPlay);

				back.DirList = new string[0];
				back.SaveIniFile(dir["m.ini"]);
				// An empty list reads back as empty, not as one empty folder name.
				Assert.Empty(new Setting(dir["m.ini"]).DirList);
			}
		}

		/// <summary>
		/// Each file's content is its own name, so a copied file shows which source it came from.
		/// </summary>
		static ListView Songs(TempDir dir, params string[] names)
		{
			Directory.CreateDirectory(dir["src"]);
			Directory.CreateDirectory(dir["out"]);
			ListView view = new ListView();
			foreach (string name in names)
			{
				string path = Path.Combine(dir["src"], name);
				File.WriteAllText(path, name);
				view.Items.Add(new MainForm.SongListItem(path));
			}
			return view;
		}

		[Fact]
		public void CopiesSongsAndWritesPlayList()
		{
			using (TempDir dir = new TempDir())
			{
				FileCopyProsecutor prosecutor = new FileCopyProsecutor(dir["out"], Songs(dir, "a.mp3", "b.mid").Items);
				prosecutor.SavePlayList = "out.m3u";
				prosecutor.Do();
				Assert.Equal("b.mid", File.ReadAllText(Path.Combine(dir["out"], "b.mid")));
				// The playlist holds bare file names in list order.
				Assert.Equal(new string[] { "a.mp3", "b.mid" }, File.ReadAllLines(Path.Combine(dir["out"], "out.m3u")));

				// a second run without a playlist still copies
				prosecutor.DirName = dir["again"];
				Directory.CreateDirectory(dir["again"]);
				prosecutor.SavePlayList = "";
				prosecutor.Do();
				// The names are sorted because GetFiles does not promise any order.
				Assert.Equal(new string[] { "a.mp3", "b.mid" }, Directory.GetFiles(dir["again"]).Select(Path.GetFileName).OrderBy(n => n).ToArray());
			}
		}

		[Fact]
		public void CopyOnlyMP3KeepsMp3AndWmv()
		{
			using (TempDir dir = new TempDir())
			{
				// a.MP3 is kept despite its upper-case extension, and c.wmv is kept as well, while
				// b.mid is skipped.
				FileCopyProsecutor prosecutor = new FileCopyProsecutor(dir["out"], Songs(dir, "a.MP3", "b.mid", "c.wmv").Items);
				prosecutor.CopyOnlyMP3 = true;
				prosecutor.SavePlayList = "out.m3u";
				prosecutor.Do();
				Assert.False(File.Exists(Path.Combine(dir["out"], "b.mid")));
				Assert.Equal(new string[] { "a.MP3", "c.wmv" }, File.ReadAllLines(Path.Combine(dir["out"], "out.m3u")));
			}
		}

		[Fact]
		public void ExistingFileStopsCopyAndClosesPlayList()
		{
			using (TempDir dir = new TempDir())
			{
				FileCopyProsecutor prosecutor = new FileCopyProsecutor(dir["out"], Songs(dir, "a.mp3", "b.mp3", "c.mp3").Items);
				// A file named b.mp3 already in the target folder makes the copy fail on the
				// second song.
				File.WriteAllText(Path.Combine(dir["out"], "b.mp3"), "old");
				prosecutor.SavePlayList = "out.m3u";
				Assert.Throws<IOException>(() => prosecutor.Do());
				Assert.Equal("old", File.ReadAllText(Path.Combine(dir["out"], "b.mp3")));
				Assert.False(File.Exists(Path.Combine(dir["out"], "c.mp3")));
				// a.mp3 was copied, b.mp3 keeps its old content and c.mp3 was never reached. The
				// playlist still ends with b.mp3's line.
				Assert.Equal(new string[] { "a.mp3", "b.mp3" }, File.ReadAllLines(Path.Combine(dir["out"], "out.m3u")));
			}
		}
	}
}
