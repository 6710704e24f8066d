/*
 * Main window that gathers the files directly inside a list of source folders, copies them into
 * one target folder and can write a playlist there. OnLoad reads the .ini beside the executable
 * into the controls, and OnFormClosed writes the controls back to that file, so setting exists
 * only after OnLoad has run. The add, delete and reload buttons rebuild the song list from
 * dirListBox. The copy button hands the song items and the check box options to
 * FileCopyProsecutor. Selecting a song can open it in its associated player.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Belvanor.Forms;
using Belvanor.m3uCome.Properties;

namespace Belvanor.m3uCome
{
	/// <summary>
	/// フォルダの曲を一つのフォルダへコピーし、プレイリストを作成するメインウィンドウです
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// 曲リストの項目です。Textはファイル名、FileNameはフルパスです
		/// </summary>
		public class SongListItem : ListViewItem
		{
			private string fileName;
			/// <summary>
			/// The list shows only the bare file name, while the full path stays in fileName. Image
			/// index 0 is the single icon added to smallImageList.
			/// </summary>
			public SongListItem(string fileName) : base(Path.GetFileName(fileName), 0)
			{
				this.fileName = fileName;
			}

			public string FileName
			{
				get { return fileName; }
			}
		}

		//設定ファイルは実行ファイルと同じ場所の.ini
		private string iniFileName = Path.ChangeExtension(Application.ExecutablePath, ".ini");
		/// <summary>
		/// Stays null until OnLoad creates it. OnFormClosed writes through it without a check.
		/// </summary>
		private Setting setting;

		private ToolStrip toolStrip;
		private ToolStripButton addButton;
		private ToolStripButton deleteButton;
		private ToolStripButton reloadButton;
		private ToolStripButton copyButton;
		private ListBox dirListBox;
		private ListView songListView;
		private ColumnHeader nameColumn;
		private ImageList smallImageList;
		private Label copyLabel;
		private ReferEdit copyDirEdit;
		private CheckBox mp3OnlyCheck;
		private CheckBox createM3uCheck;
		private CheckBox autoTestPlayCheck;

		public MainForm()
		{
			SuspendLayout();
			InitializeComponent();
			this.Text = Application.ProductName;
			this.ClientSize = new System.Drawing.Size(480, 396);
			ResumeLayout(false);
		}
		private void InitializeComponent()
		{
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.addButton = new System.Windows.Forms.ToolStripButton("フォルダ追加", Resources.fol_cl_y, new EventHandler(this.addButtonClick));
			this.deleteButton = new System.Windows.Forms.ToolStripButton("フォルダ削除", Resources.file_del_b, new EventHandler(this.deleteButtonClick));
			this.reloadButton = new System.Windows.Forms.ToolStripButton("再読込", Resources.fol_reload_y, new EventHandler(this.reloadButtonClick));
			this.copyButton = new System.Windows.Forms.ToolStripButton("コピー", Resources.file_save_all_b, new EventHandler(this.copyButtonClick));
			this.dirListBox = new System.Windows.Forms.ListBox();
			this.songListView = new System.Windows.Forms.ListView();
			this.nameColumn = new System.Windows.Forms.ColumnHeader();
			this.smallImageList = new System.Windows.Forms.ImageList();
			this.copyLabel = new System.Windows.Forms.Label();
			this.copyDirEdit = new Belvanor.Forms.ReferEdit();
			this.mp3OnlyCheck = new System.Windows.Forms.CheckBox();
			this.createM3uCheck = new System.Windows.Forms.CheckBox();
			this.autoTestPlayCheck = new System.Windows.Forms.CheckBox();
			this.toolStrip.Items.AddRange(new ToolStripItem[] { this.addButton, this.deleteButton, this.reloadButton, this.copyButton });
			this.dirListBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.dirListBox.Location = new System.Drawing.Point(8, 32);
			this.dirListBox.Size = new System.Drawing.Size(464, 88);
			this.smallImageList.Images.Add(Resources.file_mc_s2_b);
			this.nameColumn.Text = "ファイル名";
			this.nameColumn.Width = 440;
			this.songListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.songListView.Columns.Add(this.nameColumn);
			this.songListView.FullRowSelect = true;
			this.songListView.Location = new System.Drawing.Point(8, 128);
			this.songListView.Size = new System.Drawing.Size(464, 200);
			this.songListView.SmallImageList = this.smallImageList;
			this.songListView.View = View.Details;
			this.songListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.songListViewItemSelectionChanged);
			this.copyLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.copyLabel.Location = new System.Drawing.Point(8, 340);
			this.copyLabel.Size = new System.Drawing.Size(56, 16);
			this.copyLabel.Text = "コピー先";
			this.copyDirEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.copyDirEdit.Location = new System.Drawing.Point(64, 336);
			this.copyDirEdit.ReferType = ReferType.FolderBrowserNewFolder;
			this.copyDirEdit.Width = 408;
			this.mp3OnlyCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.mp3OnlyCheck.Location = new System.Drawing.Point(8, 364);
			this.mp3OnlyCheck.Size = new System.Drawing.Size(96, 24);
			this.mp3OnlyCheck.Text = "MP3のみ";
			this.createM3uCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.createM3uCheck.Location = new System.Drawing.Point(112, 364);
			this.createM3uCheck.Size = new System.Drawing.Size(104, 24);
			this.createM3uCheck.Text = "M3Uを作成";
			this.autoTestPlayCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.autoTestPlayCheck.Location = new System.Drawing.Point(224, 364);
			this.autoTestPlayCheck.Size = new System.Drawing.Size(96, 24);
			this.autoTestPlayCheck.Text = "自動試聴";
			this.Controls.Add(this.autoTestPlayCheck);
			this.Controls.Add(this.createM3uCheck);
			this.Controls.Add(this.mp3OnlyCheck);
			this.Controls.Add(this.copyDirEdit);
			this.Controls.Add(this.copyLabel);
			this.Controls.Add(this.songListView);
			this.Controls.Add(this.dirListBox);
			this.Controls.Add(this.toolStrip);
		}

		/// <summary>
		/// 設定を読み込んで画面へ反映します
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			setting = new Setting(iniFileName);
			// Folder order in the settings becomes dirListBox order, and ReloadSongs lists songs
			// in that same order.
			dirListBox.Items.AddRange(setting.DirList);
			copyDirEdit.Directory = setting.CopyDirectory;
			mp3OnlyCheck.Checked = setting.MP3Only;
			createM3uCheck.Checked = setting.CreateM3U;
			autoTestPlayCheck.Checked = setting.AutoTestPlay;
			ReloadSongs();
		}

		/// <summary>
		/// 画面の内容を設定ファイルへ保存します
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Items are copied into a string array because every item in dirListBox is a folder
			// path string.
			string[] dirs = new string[dirListBox.Items.Count];
			dirListBox.Items.CopyTo(dirs, 0);
			setting.DirList = dirs;
			setting.CopyDirectory = copyDirEdit.Directory;
			setting.MP3Only = mp3OnlyCheck.Checked;
			setting.CreateM3U = createM3uCheck.Checked;
			setting.AutoTestPlay = autoTestPlayCheck.Checked;
			setting.SaveIniFile(iniFileName);
			base.OnFormClosed(e);
		}

		/// <summary>
		/// フォルダ直下のファイルを曲リストへ追加します
		/// </summary>
		private void AddSongs(string dir)
		{
			//消えたフォルダは読み飛ばす
			if (!Directory.Exists(dir))
				return;
			// GetFiles returns only the files directly in the folder, with no extension filter.
			// The MP3-only choice is applied at copy time, not here.
			foreach (string file in Directory.GetFiles(dir))
				songListView.Items.Add(new SongListItem(file));
		}

		/// <summary>
		/// すべてのフォルダから曲リストを作り直します
		/// </summary>
		private void ReloadSongs()
		{
			// BeginUpdate stops redrawing while the list is cleared and refilled, and EndUpdate
			// shows the whole new list at once.
			songListView.BeginUpdate();
			songListView.Items.Clear();
			foreach (string dir in dirListBox.Items)
				AddSongs(dir);
			songListView.EndUpdate();
		}

		private void addButtonClick(object sender, EventArgs e)
		{
			string dir = "";
			// The folder is added only when the dialog returns true. Its files are appended
			// without rebuilding the rest of the list.
			if (Dialog.SelectDirectory("曲のあるフォルダを選択してください", Environment.SpecialFolder.Desktop, ref dir))
			{
				dirListBox.Items.Add(dir);
				AddSongs(dir);
			}
		}

		private void deleteButtonClick(object sender, EventArgs e)
		{
			dirListBox.Items.Remove(dirListBox.SelectedItem);
			// Rather than picking out the removed folder's items, the whole list is rebuilt from
			// the folders that remain.
			ReloadSongs();
		}

		private void reloadButtonClick(object sender, EventArgs e)
		{
			ReloadSongs();
		}

		private void copyButtonClick(object sender, EventArgs e)
		{
			string dir = copyDirEdit.Directory;
			// Only an empty path is rejected here. Whether the folder exists is left to the copy
			// itself.
			if (dir == "")
			{
				Dialog.Error("コピー先のフォルダを指定してください");
				return;
			}
			FileCopyProsecutor prosecutor = new FileCopyProsecutor(dir, songListView.Items);
			prosecutor.CopyOnlyMP3 = mp3OnlyCheck.Checked;
			// The playlist is named after the last part of the target path, so C:\music\trip gives
			// trip.m3u. An empty name means no playlist is written.
			prosecutor.SavePlayList = createM3uCheck.Checked ? Path.GetFileName(dir) + ".m3u" : "";
			try
			{
				prosecutor.Do();
			}
			catch (IOException ex)
			{
				//コピー先に同名のファイルがある場合など
				Dialog.Error(ex.Message);
				// When a file already exists, the copy stops partway. Earlier files stay copied,
				// and the playlist keeps the lines written so far.
				return;
			}
			Dialog.Alert("コピーが完了しました");
		}

		private void songListViewItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// Reacts only to a selection, not a deselection, and only while 自動試聴 is checked.
			if (!autoTestPlayCheck.Checked || !e.IsSelected)
				return;
			try
			{
				//関連付けられたプレイヤーで再生
				Process.Start(((SongListItem)e.Item).FileName);
			}
			catch (Win32Exception ex)
			{
				// Process.Start raises Win32Exception when the file cannot be opened, for example
				// when no program is associated with its extension.
				Dialog.Error(ex.Message);
			}
		}
	}
}
