/*
 * A path entry field with a "..." button that opens a file-open, file-save or folder dialog and
 * keeps the result in FileName or Directory according to ReferType. Text and properties stay in
 * step both ways: setters call UpdateEdit to write the text, optionally relative to BaseDirectory,
 * and typing flows back through inplaceTextBoxTextChanged, with textLockFlag blocking the echo. A
 * click raises the cancelable ReferClick, creates the dialog from GetDialogType, fills it with
 * SetDialogValue and reads it back with GetDialogValue on OK. A fixed-width button is placed on
 * the left or right, and dropped files also set the path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Belvanor.Lib.File;
using System.ComponentModel;

namespace Belvanor.Forms
{
	#region ダイアログの種類
	/// <summary>
	/// ファイル参照ダイアログの種類を定義します
	/// </summary>
	public enum ReferType
	{
		///	ファイルを開く
		OpenFile,
		///	ファイルを保存する
		SaveFile,
		///	フォルダを開く
		FolderBrowser,
		///	フォルダを開く(新規作成ボタンあり)
		FolderBrowserNewFolder,
	}
	#endregion

	/// <summary>
	/// 参照ボタン付きエディットコントロールです
	/// </summary>
	[ToolboxBitmap(typeof(ReferEdit))]//コントロールボックスのアイコン
	public class ReferEdit : InplaceEditBase
	{
		/// <summary>
		/// 各点参照編集のインスタンスを取得します
		/// </summary>
		public ReferEdit()
		{
			//基本部分初期化
			this.referButton = new System.Windows.Forms.Button();
			// ResumeLayout(true) at the end forces a layout pass, which runs WindowResize and
			// places the button for the first time.
			this.SuspendLayout();
			// 
			// inplaceTextBox
			// 
			this.InplaceTextBox.TextChanged += new System.EventHandler(this.inplaceTextBoxTextChanged);
			// 
			// referButton
			// 
			this.referButton.BackColor = System.Drawing.SystemColors.Control;
			this.referButton.Name = "referButton";
			this.referButton.TabIndex = 1;
			this.referButton.Text = "...";
			this.referButton.Click += new System.EventHandler(this.referButtonClick);
			// The button is added after the inner text box, and TabIndex 1 places it after the
			// text in the tab order.
			this.Controls.Add(this.referButton);
			this.Name = "ReferEdit";
			this.ResumeLayout(true);
		}

		//配置用定数
		private const int BUTTONSIZE=28;

		//ファイル名
		private string fileName;
		/// <summary>開く 保存ダイアログでの、ファイル名を指定します</summary>
		[Category("ダイアログ"),Description("開く 保存ダイアログでの、ファイル名を指定します。")]
		///	ファイル名
		[Editor(typeof(System.Windows.Forms.Design.FileNameEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string FileName{
			get{return this.fileName;}
			set{
				// The inequality check keeps repeated assignments from raising FileNameChanged
				// again. The event fires before UpdateEdit rewrites the text, so handlers still
				// see the old text.
				if(this.fileName != value){
					this.fileName = value;
					this.OnFileNameChanged(new EventArgs());
					this.UpdateEdit();
				}
			}
		}
		private string directory = "";
		/// <summary> 開く 保存ダイアログでの、フォルダパスを指定します </summary>
		[Category("ダイアログ"),Description("コントロールの初期ディレクトリを指定します。")]
		///	初期フォルダ
		[Editor(typeof(System.Windows.Forms.Design.FolderNameEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string Directory{
			get{return this.directory;}
			set{
				if(this.directory != value){
					// This mirrors FileName: the event is raised first, then the text is
					// refreshed, though the text shows Directory only in the folder modes.
					this.directory = value;
					this.OnDirectoryChanged(new EventArgs());
					this.UpdateEdit();
				}
			}
		}

		/// <summary>開く 保存ダイアログでの、初期拡張子を指定します</summary>
		[Category("ダイアログ"),Description("開く 保存ダイアログでの、初期拡張子を指定します。")]
		public string DefaultExt{
			get{return this.defaultExt;}
			// This is only stored and never shown; it is read when a file dialog is opened.
			set{this.defaultExt=value;}
		}
		private string defaultExt = "";

		/// <summary>開く 保存ダイアログでの、表示ファイル形式を指定します</summary>
		[Category("ダイアログ"),Description("開く 保存ダイアログでの、フィルタを指定します。")]
		///	ファイルフィルタ
		public string Filter{
			get{return this.filter;}
			set{this.filter = value;}
		}
		/// <summary>
		/// The filter string uses the dialog format of label, bar and pattern; the default pairs
		/// one label with "*".
		/// </summary>
		private string filter = "すべて|*";

		private ReferType referType = ReferType.OpenFile;
		/// <summary>参照ボタンによって開くダイアログの種類を指定します</summary>
		[Category("ダイアログ"),Description("参照ボタンで表示するダイアログの種類を指定します。"),]
		public ReferType ReferType{
			get{return this.referType;}
			// Changing the type switches UpdateEdit between showing FileName and showing
			// Directory, so the text is refreshed.
			set{if(this.referType != value){this.referType = value;this.UpdateEdit();}}
		}

		/// <summary>
		/// 参照ボタンがクリックされたときに発生します
		/// </summary>
		[Category("動作"),Description("参照ボタンがクリックされたときに発生します")]
		public event System.ComponentModel.CancelEventHandler ReferClick;

		/// <summary>
		/// 指定されているディレクトリが変更されたときに発生します
		/// </summary>
		[Category("プロパティ変更"),Description("指定されているディレクトリが変更されたときに発生します")]
		public event EventHandler DirectoryChanged;

		/// <summary>
		/// 指定されているファイルパスが変更されたときに発生します
		/// </summary>
		[Category("プロパティ変更"),Description("指定されているファイルパスが変更されたときに発生します")]
		public event EventHandler FileNameChanged;

		/// <summary> 相対パスにて表記を行う場合のルートディレクトリを指定します </summary>
		[Category("表示"),Description("相対パス表示に使用する、ルートディレクトリを指定します"),
		Editor(typeof(System.Windows.Forms.Design.FolderNameEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string BaseDirectory{
			get{return this.baseDirectory;}
			// Changing the base changes the relative form of the path, so the text is rewritten.
			set{if(this.baseDirectory != value){this.baseDirectory = value;this.UpdateEdit();}}
		}
		private string baseDirectory="";

		/// <summary> ファイル名表記を相対パスで行うかどうかを設定します </summary>
		[Category("表示"),Description("表示を絶対パス表記とするか、相対パス表記とするかを指定します")]
		public bool ShowRelative{
			get{return this.showRelative;}
			set{
				if(this.showRelative != value){
					this.showRelative = value;
					this.UpdateEdit();
				}
			}
		}
		private bool showRelative=false;

		private LeftRightAlignment referAlign=LeftRightAlignment.Right;
		/// <summary>
		/// 参照ボタン配置を取得・設定します
		/// </summary>
		[Category("表示"),Description("参照ボタンを配置する位置を指定します"),DefaultValue(typeof(LeftRightAlignment),"Right")]
		public LeftRightAlignment ReferAlign{
			// WindowResize is called rather than ResizeControl, so the height is also recomputed
			// before the button and text box swap sides.
			set{if(this.referAlign != value){this.referAlign=value;this.WindowResize();}}
			get{return this.referAlign;}
		}

		//コントロール

		#region コンポーネント コードの一部
		private System.Windows.Forms.Button referButton;
		#endregion

		/// <summary>
		/// 参照ボタンがクリックされた事を通知します
		/// </summary>
		protected void OnReferClick(System.ComponentModel.CancelEventArgs e){if(this.ReferClick!=null)ReferClick(this,e);}

		/// <summary>
		/// ファイル名が変更された際に発生します
		/// </summary>
		protected void OnFileNameChanged(EventArgs e){if(this.FileNameChanged!=null)FileNameChanged(this,new EventArgs());}
		/// <summary>
		/// ディレクトリが変更された際に発生します
		/// </summary>
		protected void OnDirectoryChanged(EventArgs e){if(this.DirectoryChanged!=null)DirectoryChanged(this,new EventArgs());}

		//public プロパティなど +++++++++++++++++++++++++++++++++++++++++++++++

		/// <summary>
		/// コントロールにフォーカスがあるかどうかを示す値を取得します
		/// </summary>
		public override bool Focused
		{
			// The control counts as focused when either the text or the button has focus.
			get{return this.InplaceTextBox.Focused || this.referButton.Focused;}
		}

		/// <summary>
		///	相対パスを絶対パスへ変更して取得します
		/// </summary>
		protected virtual string GetLongPath(string basePath,string objectPath)
		{
			// This is virtual so subclasses can replace the conversion used when relative text is
			// read back; by default it defers to PathUtils.
			return PathUtils.GetAbsolutePath(basePath,objectPath);
		}

		/// <summary>
		///	絶対パスを相対パスへ変更して取得します
		/// </summary>
		protected virtual string GetShortPath(string basePath,string objectPath)
		{
			// This is the reverse of GetLongPath and is used by UpdateEdit for display; exceptions
			// from it are caught there.
			return PathUtils.GetRelativePath(basePath,objectPath);
		}
		//public プロパティなど +++++++++++++++++++++++++++++++++++++++++++++++

		//デザイナで動作追加したイベントメソッド定義***********************

		///	テキスト変更時に実行されます
		private void inplaceTextBoxTextChanged(object sender, System.EventArgs e){
			// While UpdateEdit is writing the text the lock is set, so its own change is not
			// parsed back into the properties it came from.
			if(!this.textLockFlag){
				//基準ディレクトリ指定時
				if(this.BaseDirectory != "" && this.ShowRelative){
					// In relative mode the typed text is resolved against BaseDirectory before it
					// is stored, so FileName and Directory keep the absolute form while the box
					// shows the relative one.
					if(this.ReferType==ReferType.FolderBrowser||this.ReferType==ReferType.FolderBrowserNewFolder)
						this.Directory = this.GetLongPath(this.BaseDirectory,this.InplaceTextBox.Text);
					else
						this.FileName = this.GetLongPath(this.BaseDirectory,this.InplaceTextBox.Text);
				}
					//通常のとき
				else
					if(this.ReferType==ReferType.FolderBrowser||this.ReferType==ReferType.FolderBrowserNewFolder)
					this.Directory = this.InplaceTextBox.Text;
				else
					this.FileName = this.InplaceTextBox.Text;
			}
			//テキストが変更されたことを通知
			OnTextChanged(new EventArgs());
		}

		///	参照ボタンクリック時に実行されます
		private void referButtonClick(object sender, System.EventArgs e){

			//参照ボタンがクリックされた事を通知
			CancelEventArgs ce = new CancelEventArgs();
			// Any subscriber can set Cancel to stop the dialog from opening.
			this.OnReferClick(ce);
			//拒否フラグ確認
			if(ce.Cancel)	return;

			//ダイアログオブジェクト
			using(CommonDialog dlg = (CommonDialog)Activator.CreateInstance(this.GetDialogType())){
				// The dialog type comes from the virtual GetDialogType, and the using block
				// disposes the dialog whatever the result.
				this.SetDialogValue(dlg);
				// Values are copied back only when the user confirms; Cancel leaves every property
				// unchanged.
				if(dlg.ShowDialog()==DialogResult.OK)
					this.GetDialogValue(dlg);
			}
		}

		/// <summary>
		///	ダイアログ種類からダイアログオブジェクトの型を取得します
		/// </summary>
		protected virtual Type GetDialogType()
		{
			// Both folder types give the same dialog; the new-folder button difference is applied
			// in SetDialogValue.
			switch(this.ReferType){
			case ReferType.OpenFile:return typeof(OpenFileDialog);
			case ReferType.SaveFile:return typeof(SaveFileDialog);
			case ReferType.FolderBrowser:
			case ReferType.FolderBrowserNewFolder:return typeof(FolderBrowserDialog);
			}
			return null;
		}

		/// <summary>
		///	ダイアログ種類からダイアログオブジェクトへ値をセットします
		/// </summary>
		protected virtual void SetDialogValue(CommonDialog dlg){
			//FileDialog派生だった場合
			string initial = this.Directory!=""?this.Directory:this.BaseDirectory;
			// OpenFileDialog and SaveFileDialog both derive from FileDialog, so one branch serves
			// both. When Directory is empty, BaseDirectory is used as the starting folder.
			if(dlg.GetType().IsSubclassOf(typeof(FileDialog))){
				FileDialog o = (FileDialog)dlg;
				o.DefaultExt = this.DefaultExt;
				o.InitialDirectory = initial;
				o.Filter = this.Filter;
				o.FileName = this.FileName;
			}
			//FolderBrowserDialogだった場合
			else if(dlg.GetType()==typeof(FolderBrowserDialog)){
				FolderBrowserDialog o = (FolderBrowserDialog)dlg;
				o.SelectedPath = initial;
				// Only FolderBrowserNewFolder turns the new-folder button on.
				o.ShowNewFolderButton = (this.ReferType==ReferType.FolderBrowserNewFolder);
			}
		}

		/// <summary>
		///	ダイアログオブジェクトから値を取り出します
		/// </summary>
		protected virtual void GetDialogValue(CommonDialog dlg){
			//FileDialog派生だった場合
			if(dlg.GetType().IsSubclassOf(typeof(FileDialog))){
				FileDialog o = (FileDialog)dlg;
				this.DefaultExt = o.DefaultExt;
				// Directory gets back the InitialDirectory written above, so an empty Directory
				// can come back as BaseDirectory. FileName is assigned last, and in file modes the
				// text shows FileName, so the box ends with the chosen file.
				this.Directory	= o.InitialDirectory;
				this.Filter		= o.Filter;
				this.FileName	= o.FileName;
			}
			//FolderBrowserDialogだった場合
			else if(dlg.GetType()==typeof(FolderBrowserDialog)){
				FolderBrowserDialog o = (FolderBrowserDialog)dlg;
				// Only the selected folder is read back in the folder modes.
				this.Directory = o.SelectedPath;
			}
		}
		
		//public メソッド

		/// <summary>
		///	参照ボタンを押したのと同じ動作を行います
		/// </summary>
		public void DoRefer(){
			// PerformClick runs the same handler as a real click, including the ReferClick cancel
			// check.
			this.referButton.PerformClick();
		}

		//private メソッド

		/// <summary>
		/// インプレイスエディットコントロールをリサイズする時に実行します
		/// </summary>
		protected override void ResizeControl()
		{
			//領域サイズ取得
			Rectangle rect = this.EditableRect;

			// With a right-aligned button and an editable width of 200, the button covers the last
			// 28 pixels and the text box the first 172. Left alignment mirrors this.
			switch(this.ReferAlign){
			case LeftRightAlignment.Left:
				this.referButton.Bounds = new Rectangle(rect.Left,rect.Top,BUTTONSIZE,rect.Height);
				this.InplaceTextBox.Bounds = new Rectangle(rect.Left+BUTTONSIZE,rect.Top,rect.Width-BUTTONSIZE,rect.Height);
				break;
			case LeftRightAlignment.Right:
				this.referButton.Bounds = new Rectangle(rect.Right-BUTTONSIZE,rect.Top,BUTTONSIZE,rect.Height);
				this.InplaceTextBox.Bounds = new Rectangle(rect.Left,rect.Top,rect.Width-BUTTONSIZE,rect.Height);
				break;
			default: break;
			}
		}


		/// <summary>
		/// This is true only while UpdateEdit is assigning the text.
		/// </summary>
		bool textLockFlag=false;

		/// <summary>
		///	編集コントロールテキスト更新用処理
		/// </summary>
		protected virtual void UpdateEdit(){
			//更新情報取得
			string  file = ((this.ReferType==ReferType.FolderBrowser)||(this.ReferType==ReferType.FolderBrowserNewFolder))?this.Directory:this.FileName;
			// The unconverted path is kept so the display can fall back to it when the relative
			// conversion throws.
			string realfile = file;

			// The lock is set before the text is written, and the finally block clears it even if
			// the assignment throws, so typing is never locked out.
			this.textLockFlag = true;

			try{
				//相対パス表記時
				if(this.ShowRelative && file != "" && this.BaseDirectory != ""){
					//try文で囲んで入力途中のエラーを回避してる
					try{file = this.GetShortPath(this.BaseDirectory,file);}
					catch{file = realfile;}
				}

				//代入
				this.InplaceTextBox.Text = file;
			}finally{
				this.textLockFlag = false;
			}
		}

		/// <summary>
		/// インプレイスエディットコントロールをリサイズする時に実行します
		/// </summary>
		protected override void WindowResize()
		{
			//フォントによって適正な高さを設定
			Size esize, bsize;
			// The height fits the larger of one line of text and the "..." caption plus 6 pixels
			// of padding; 12-pixel measurements on both give max(12, 18) = 18.
			using(Graphics g = this.InplaceTextBox.CreateGraphics())
				esize = g.MeasureString("gM",this.InplaceTextBox.Font).ToSize();
			using(Graphics g = this.referButton.CreateGraphics())
				bsize = g.MeasureString("...",this.referButton.Font).ToSize();
			// Setting Height sets off another resize, and the base call below then places the
			// children inside the new editable area.
			this.Height=Math.Max(esize.Height,bsize.Height+6);

			//リサイズへ
			base.WindowResize();
		}

		//イベントハンドラ

		/// <summary>
		/// フォントを変更した時に実行します
		/// </summary>
		protected override void OnFontChanged(EventArgs e)
		{
			//ボタン用フォントは固定ピッチなので安心
			this.referButton.Font = this.Font;

			//リサイズ
			base.OnFontChanged(e);
		}
		
		/// <summary>
		/// サイズが変更された時に発生します OnSizeChangedイベントのハンドラです
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			// The client width is kept at least two button widths (56 pixels) so the text box
			// still has some space beside the button.
			if(this.ClientSize.Width < (ReferEdit.BUTTONSIZE*2))
				this.ClientSize = new System.Drawing.Size(ReferEdit.BUTTONSIZE*2,this.ClientSize.Height);
			
			//リサイズ
			base.OnSizeChanged(e);
		}

		/// <summary>
		/// ドラッグエンター時に発生します
		/// </summary>
		protected override void OnDragEnter(System.Windows.Forms.DragEventArgs e)
		{
			// ファイルドロップデータ
			if(e.Data.GetDataPresent(DataFormats.FileDrop)) {
				// Only file drops are accepted, and they show the link cursor; anything else is
				// refused.
				e.Effect = DragDropEffects.Link;
			}else{
				e.Effect = DragDropEffects.None;
			}
			// スーパークラスのメソッド呼び出し
			base.OnDragEnter(e);
		}

		/// <summary>
		/// ドラッグドロップ時に発生します
		/// </summary>
		protected override void OnDragDrop(System.Windows.Forms.DragEventArgs e)
		{
			// Only the first dropped path is used. It goes through the property setter, which
			// raises the change event and refreshes the text.
			string path  = ((Array)e.Data.GetData(DataFormats.FileDrop,false)).GetValue(0).ToString();
			if(this.ReferType==ReferType.FolderBrowser||this.ReferType==ReferType.FolderBrowserNewFolder)
				this.Directory = path;
			else
				this.FileName = path;

			// スーパークラスのメソッド呼び出し
			base.OnDragDrop(e);
		}
	}
}
