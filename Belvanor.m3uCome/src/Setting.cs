/*
 * Reads five settings from an ini file when constructed and writes them back with SaveIniFile. The
 * directory list is kept as one string in which each entry is followed by ';'. DirList converts
 * between that string and an array.
 */
using System;
using Belvanor.Ini;

namespace Belvanor.m3uCome
{
	public class Setting
	{		
		private string dirList;
		private string copyDirectory;
		private bool mp3Only;
		private bool createM3U;
		private bool autoTestPlay;

		public Setting(string fileName)
		{
			MemIniFile ini = new MemIniFile(fileName);
			this.dirList = ini.ReadString("DirList");
			this.copyDirectory = ini.ReadString( "CopyDirectory" );
			this.mp3Only = ini.ReadBool( "Mp3Only" );
			this.createM3U = ini.ReadBool( "CreateM3u" );
			this.autoTestPlay = ini.ReadBool( "AutoTestPlay" );
		}

		public void SaveIniFile( string fileName )
		{
			MemIniFile ini = new MemIniFile(fileName);
			ini.WriteString( "DirList", this.dirList );
			ini.WriteString( "CopyDirectory", this.copyDirectory );
			ini.WriteBool( "Mp3Only", this.mp3Only );
			ini.WriteBool( "CreateM3u", this.createM3U );
			ini.WriteBool( "AutoTestPlay", this.autoTestPlay );
			ini.UpdateFile();
		}

		public string[] DirList
		{
			get
			{
				if( dirList == null || dirList.Length == 0 )
					return new string[0];
				// Removing the last character drops the trailing ';' before splitting. For
				// example, "a;b;" gives {"a","b"}.
				return dirList.Remove( dirList.Length - 1 ).Split(';');
			}
			set
			{
				// Each entry gets a ';' appended, so {"a","b"} becomes "a;b;". An empty array
				// gives "", which the getter turns back into an empty array. A ';' inside an entry
				// would split that entry when it is read.
				dirList = "";
				foreach( string dir in value )
				{
					dirList += dir + ';';
				}
			}
		}

		public string CopyDirectory
		{
			get
			{
				return copyDirectory;
			}
			set
			{
				copyDirectory = value;
			}
		}

		public bool MP3Only
		{
			get
			{
				return mp3Only;
			}
			set
			{
				mp3Only = value;
			}
		}

		public bool CreateM3U
		{
			get
			{
				return createM3U;
			}
			set
			{
				createM3U = value;
			}
		}

		public bool AutoTestPlay
		{
			get
			{
				return autoTestPlay;
			}
			set
			{
				autoTestPlay = value;
			}
		}
	}
}
