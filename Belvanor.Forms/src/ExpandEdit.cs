using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Belvanor.Forms
{
	/// <summary>
	/// 特殊動作機能付のエディットコントロールです
	/// </summary>
	public class ExpandEdit : TextBox
	{
		//フォーカス取得済みフラグ
		private bool gotFocused=false;

		private bool mAutoSelect=false;

		#region プロパティ
		/// <summary>
		/// エディットコントロールを自動選択するかどうかを設定します
		/// </summary>
		[Category("動作"),Description("エディットコントロールを自動選択するかどうかを設定します。")]
		[DefaultValue(false)]
		public bool AutoSelect {
			get{return mAutoSelect;}
			set{mAutoSelect=value;}
		}
		#endregion

		/// <summary>
		/// イベント OnGotFocus のハンドラです。このコントロールにキーボードフォーカスが移動した際に発生します
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			gotFocused = true;
		}

		/// <summary>
		///指定された Message のコントロールに対する基本的なウィンドウ プロシージャを呼び出します
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			// 0x201 is WM_LBUTTONDOWN. Selection runs after base processing, because the base
			// handler would otherwise place the caret and wipe the selection.
			if(m.Msg == 0x201){//クリック
				if(this.gotFocused && this.AutoSelect){
					// The flag is cleared so only the first click after gaining focus selects all;
					// later clicks position the caret normally.
					gotFocused = false;
					this.SelectAll();
				}
			}
			else if(m.Msg == 0x0203){//ダブルクリック
				//テキストを全選択
				if(this.AutoSelect)
					this.SelectAll();
			}
		}
	}
}
