/*
 * A read-only text box that records a key combination as the user presses it and shows it as text
 * such as "Ctrl + Shift + F5". Key-down stores the whole KeyData and key-up may replace it, and
 * both then call updateKeys to rebuild the text. Setting KeyData from code goes through the same
 * rendering. Several inherited TextBox members are re-declared as getters only and hidden from the
 * designer and the editor.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Belvanor.Forms
{
	/// <summary>
	/// エディットコントロールにてホットキーデータが入力できるようになります
	/// </summary>
	public class HotkeyEdit : TextBox
	{
		public HotkeyEdit()
		{

			//入力には使用しない
			base.ReadOnly = true;
			// A read-only TextBox normally draws with the control color, so the window color is
			// set to keep it looking like an input field.
			this.BackColor = SystemColors.Window;

			this.Text = "(なし)";
		}

		//プロパティ
		private Keys keyData=Keys.None;
		/// <summary>入力ホットキーデータを取得・設定します</summary>
		[Category("キー"),Description("修飾キーフラグを含む、キーデータを指定および設定します")]
		public Keys KeyData {
			get{return this.keyData;}
			// The setter accepts any Keys value and redraws the text at once, so code and keyboard
			// input produce the same display.
			set{this.keyData = value;this.updateKeys();}
		}

		/// <summary>
		/// 表示内容を無視して、ホットキーへ変換して表示します
		/// </summary>
		private void updateKeys(){
			string textbuffer;

			//ボタンテキスト決定
			textbuffer = "";

			//コントロールキーの確認
			if((this.keyData & Keys.Control) > 0){
				// Each modifier is found by masking its flag bit, and the prefixes always come in
				// the fixed order Ctrl, Shift, Alt, whatever order the keys were pressed in.
				textbuffer += "Ctrl + ";
			}

			//シフトキーの確認
			if((this.keyData & Keys.Shift) > 0){
				textbuffer += "Shift + ";
			}

			//オルトキーの確認
			if((this.keyData & Keys.Alt) > 0){
				textbuffer += "Alt + ";
			}

			//ボタン決定
			Keys targetkeys = (this.keyData & Keys.KeyCode);
			switch(targetkeys){
			// A press of a modifier key on its own (Menu is the Alt key) has no main key, so the
			// placeholder is shown and the prefixes built above are discarded.
			case Keys.None:	//キーなし
			case Keys.ShiftKey:	//シフトキー
			case Keys.ControlKey:	//コントロールキー
			case Keys.Menu:			//オルトキー
				this.Text = "(なし)";
				break;

			default:
				//選択キー取得
				this.Text = textbuffer + targetkeys.ToString();
				break;
			}
		}

		/// <summary>
		/// キー押下の際に発生します
		/// </summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);
			//作動阻止
			e.Handled = true;
			// Marking the event handled keeps the key away from the base text box; the new KeyData
			// replaces the old value entirely, modifiers included.
			this.keyData = e.KeyData;

			//キーの更新
			this.updateKeys();
		}

		/// <summary>
		/// キーを放した際に発生します
		/// </summary>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp(e);
			//作動阻止
			e.Handled = true;
			// Key-up records e.KeyData only while no main key is held, so a captured combination
			// stays when its keys are released.
			Keys targetkeys = (this.keyData & Keys.KeyCode);
			// For example, pressing Ctrl and then F5 stores F5 with Control, and releasing either
			// key leaves that value alone. If only Ctrl was pressed, the stored key code is
			// ControlKey, so the key-up data replaces it.
			if(targetkeys==Keys.None||targetkeys==Keys.ShiftKey||targetkeys==Keys.ControlKey||targetkeys==Keys.Menu)
				this.keyData = e.KeyData;

			//キーの更新
			this.updateKeys();
		}

		#region 隠し
		/// <summary>未対応機能：常にfalse</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new bool AcceptsReturn {get{return base.AcceptsReturn;}}
		/// <summary>未対応機能：常にfalse</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new bool AcceptsTab {get{return base.AcceptsTab;}}
		/// <summary>未対応機能：常にfalse</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public override bool AllowDrop {get{return base.AllowDrop;}}
		/// <summary>固定値：true</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new bool Multiline {get{return base.Multiline;}}
		/// <summary>固定値：true</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new bool ReadOnly {get{return base.ReadOnly;}}
		/// <summary>未対応機能プロパティ</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public override string SelectedText {get{return base.SelectedText;}}
		/// <summary>未対応機能プロパティ</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public override int SelectionLength {get{return base.SelectionLength;}}
		/// <summary>未対応機能プロパティ</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new int SelectionStart {get{return base.SelectionStart;}}
		/// <summary>未対応機能プロパティ</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public override string Text {get{return base.Text;}}
		/// <summary>未対応機能プロパティ</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public new string[] Lines {get{return base.Lines;}}
		#endregion
	}
}
