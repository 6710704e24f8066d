/*
 * Copies the song files listed in a ListView into one target directory and can also write a
 * playlist of their names there. Callers set DirName, Items, CopyOnlyMP3 and SavePlayList, then
 * call Do. Do walks the items once. For each item it applies the extension filter, writes a
 * playlist line and copies the file. ConvertMIDI2MP3 only bundles an enabled flag with two tool
 * paths.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Belvanor.Lib;
using System.Text;

namespace Belvanor.m3uCome
{
	/// <summary>
	/// ファイルをコピーするクラス
	/// </summary>
	public sealed class FileCopyProsecutor
	{
		private string dirName = "";
		private StreamWriter stream;
		private string savePlayList = "";

		public FileCopyProsecutor( string dirName,
			ListView.ListViewItemCollection items)
		{
			this.dirName = dirName;
			this.items = items;
		}

		public string SavePlayList
		{
			get
			{
				return this.savePlayList;
			}
			set
			{
				this.savePlayList = value;
			}
		}

		ConvertMIDI2MP3 convertMIDI2MP3 = new ConvertMIDI2MP3();
		public ConvertMIDI2MP3 ConvertMIDI2MP3
		{
			get
			{
				return convertMIDI2MP3;
			}
			set
			{
				convertMIDI2MP3 = value;
			}
		}

		private bool copyOnlyMP3;
		public bool CopyOnlyMP3
		{
			get
			{
				return copyOnlyMP3;
			}
			set
			{
				copyOnlyMP3 = value;
			}
		}

		public string DirName
		{
			get
			{
				return this.dirName;
			}
			set
			{
				this.dirName = value;
			}
		}

		private ListView.ListViewItemCollection items;
		public ListView.ListViewItemCollection Items
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

		public void Do()
		{
			// An empty SavePlayList means no playlist. Otherwise the file is created in DirName,
			// replacing any existing one, and written with Encoding.Default.
			if( savePlayList != "" )
				stream = new StreamWriter( Path.Combine( dirName, savePlayList ), false, System.Text.Encoding.Default );
			try
			{
				// Every item must be a MainForm.SongListItem, or the foreach cast throws.
				foreach( MainForm.SongListItem item in items )
				{
					if( copyOnlyMP3 )
					{
						// Lower-casing makes the check case-insensitive, so "Song.MP3" passes. A
						// file with no extension yields "" and is skipped.
						string ext = Path.GetExtension( item.FileName ).ToLower();
						switch( ext )
						{
							case ".mp3":
							case ".wmv":
								break;
							default:
								continue;
						}
					}
					// The line is written before the copy and holds the source's file name, while
					// the copy is named by item.Text.
					if( stream != null )
						stream.WriteLine( Path.GetFileName( item.FileName ) );

					// File.Copy without overwrite throws if the target exists, which ends the
					// loop. The finally block still closes the playlist.
					File.Copy( item.FileName, Path.Combine( dirName, item.Text ) );
				}
			}
			finally
			{
				if( stream != null )
				{
					stream.Close();
					stream = null;
				}
			}
		}
	}

	public struct ConvertMIDI2MP3
	{
		public bool Enabled;
		public string TimidityPath;
		public string Gogo_8hzPath;
		public ConvertMIDI2MP3( bool Enabled, string Gogo_8hzPath, string TimidityPath )
		{
			this.Enabled = Enabled;
			this.Gogo_8hzPath = Gogo_8hzPath;
			this.TimidityPath = TimidityPath;
		}
	}
}
