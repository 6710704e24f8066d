/*
 * An abstract base for controls that host a borderless TextBox inside a border they paint
 * themselves. OnPaint draws the chosen border, and the inner box is kept inside EditableRect,
 * which is the control area shrunk by that border's width. Layout, resize, font and border-style
 * changes all end in ResizeControl, which subclasses override to place extra child controls. Font
 * and background color are copied to the inner box, and Focused reports the inner box's focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Belvanor.Forms
{
	/// <summary>
	/// インプレイスエディットコントロールの基本クラスです
	/// </summary>
	public abstract class InplaceEditBase : System.Windows.Forms.Control
	{
		/// <summary>
		/// インプレイスエディットコントロールの基本クラスを初期化します
		/// </summary>
		public InplaceEditBase()
		{
			//インプレイスエディットコントロールの初期化
			this.inplaceTextBox = new System.Windows.Forms.TextBox();
			// Layout stays suspended while the child is configured; ResumeLayout(false) at the end
			// does not force an immediate layout pass.
			this.SuspendLayout();
			// 
			// inplaceTextBox
			// 
			this.inplaceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.inplaceTextBox.Name = "inplaceTextBox";
			this.inplaceTextBox.Location = new System.Drawing.Point(0, 0);
			this.inplaceTextBox.Size = new System.Drawing.Size(180, 12);
			this.inplaceTextBox.TabIndex = 0;
			this.inplaceTextBox.Text = "";
			// ResizeRedraw repaints the whole border whenever the size changes, because the border
			// is drawn over the full bounds rather than only the invalidated area.
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.FixedHeight,true);

			// UpdateStyles applies the changed style bits right away.
			this.SetStyle(ControlStyles.ContainerControl, false);
			this.UpdateStyles(); 

			this.Controls.Add(this.inplaceTextBox);
			// Assigning BackColor raises OnBackColorChanged, which copies the color to the inner
			// box, so both start with the same window color.
			this.BackColor = SystemColors.Window;
			this.ResumeLayout(false);
		}
		
		//その他コンポーネント
		private System.Windows.Forms.TextBox inplaceTextBox;
		/// <summary>インプレイスのテキストボックスコントロールを取得します</summary>
		protected System.Windows.Forms.TextBox InplaceTextBox{get{return inplaceTextBox;}}

		/// <summary>
		/// Height,Widthの初期値を取得します
		/// </summary>
		protected override Size DefaultSize{get{return new Size(208,20);}}

		//変数
		//保護先
		private BorderStyle borderStyle = BorderStyle.Fixed3D;
		//保護先
		
		//保護領域が宣言されています***********************
		//保護プロパティなど
		/// <summary>テキスト ボックス コントロールの境界線の種類を取得または設定します</summary>
		[Category("表示"),Description("テキスト ボックス コントロールの境界線の種類を取得または設定します。")]
		[DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			get{return this.borderStyle;}
			set{
				// There is no equality check, so every assignment repositions the children for the
				// new inset and repaints the border.
				this.borderStyle = value;
				ResizeControl();
				Invalidate();
			}
		}

		/// <summary>
		/// コントロールにフォーカスがあるかどうかを示す値を取得します
		/// </summary>
		public override bool Focused
		{
			// Keyboard focus sits on the inner text box, not on the host, so focus is read from
			// the child.
			get{return this.inplaceTextBox.Focused;}
		}

		/// <summary>
		/// 実際にコントロールが描画される領域を返します
		/// </summary>
		protected Rectangle EditableRect
		{
			get{
				// For a 208×20 control, Fixed3D gives (2,2,204,16), FixedSingle gives
				// (1,1,206,18), and None uses the whole area. The insets match the border widths
				// drawn in OnPaint.
				Rectangle irect=new Rectangle(0,0,this.Width,this.Height);
				switch(this.BorderStyle){
				case BorderStyle.Fixed3D:
					irect.Inflate(-2,-2);
					break;
				case BorderStyle.FixedSingle:
					irect.Inflate(-1,-1);
					break;
				case BorderStyle.None:
					break;
				}
				return irect;
			}
		}
		//保護プロパティなど******************

		//保護メソッド***************
		/// <summary>
		/// コンポーネントの内容に合わせてコンポーネントサイズを再設定します
		/// </summary>
		protected virtual void ResizeControl()
		{
			// By default the text box fills the editable area; subclasses narrow it to make room
			// for other children.
			this.InplaceTextBox.Bounds = this.EditableRect;
		}

		/// <summary>
		/// インプレイスエディットコントロールをリサイズする時に実行します
		/// </summary>
		protected virtual void WindowResize()
		{
			//コントロール長さの更新
			this.ResizeControl();
		}

		//イベントハンドラ
		/// <summary>
		/// コントロールのサイズを変更する時に発生します OnLayoutイベントのハンドラです
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			//大きさ調整
			this.WindowResize();

			//イベントの発生
			base.OnLayout(levent);
		}

		/// <summary>
		/// コントロールを描画する時に発生します OnPaintイベントのハンドラです
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			//対象グラフィックオブジェクト取得
			Graphics g = e.Graphics;
			
			switch(this.BorderStyle){
			case BorderStyle.Fixed3D:{
					// The sunken 3D border is two pixels wide, which matches the 2-pixel inset in
					// EditableRect.
					ControlPaint.DrawBorder3D(g,new Rectangle(0,0,this.Width,this.Height),Border3DStyle.Sunken);
					break;
				}
			case BorderStyle.FixedSingle:{
					// The rectangle is one pixel smaller because a pen outline includes its right
					// and bottom edges, so the full size would draw outside the control.
					g.DrawRectangle(SystemPens.WindowFrame,new Rectangle(0,0,this.Width-1,this.Height-1));
					break;
				}
			case BorderStyle.None:{
					break;
				}
			}
			// The base call runs after the border is drawn, so Paint subscribers draw on top of
			// it.
			base.OnPaint(e);
		}

		/// <summary>
		/// フォントを変更した時に実行します OnFontChangedイベントのハンドラです
		/// </summary>
		protected override void OnFontChanged(EventArgs e)
		{
			//インプレイスのEditコントロールフォントを変更
			this.InplaceTextBox.Font = this.Font;

			//リサイズ
			this.WindowResize();

			// The font is copied before the resize so that size calculations in overrides measure
			// the new font.
			base.OnFontChanged(e);
		}
		
		/// <summary>
		/// 背景色を変更した時に実行します OnBackColorChangedイベントのハンドラです
		/// </summary>
		protected override void OnBackColorChanged(EventArgs e)
		{
			//インプレイスのEditコントロール背景色を変更
			this.InplaceTextBox.BackColor = this.BackColor;

			base.OnBackColorChanged(e);
		}
		
		/// <summary>
		/// システムカラーが変更された時に更新処理を実行します OnSystemColorsChangedイベントのハンドラです
		/// </summary>
		protected override void OnSystemColorsChanged(EventArgs e)
		{
			// Repainting lets the border pick up changed system colors such as
			// SystemPens.WindowFrame.
			this.Invalidate();
			base.OnSystemColorsChanged(e);
		}

		/// <summary>
		/// サイズを変更した時に発生します OnResizeイベントのハンドラです。
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			//コントロールの大きさ調整
			this.ResizeControl();

			//プロバイダ
			base.OnResize(e);
		}

		//保護メソッド***************

		#region プロパティ隠し
		/// <summary>未対応機能：実装されていません</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public override Image BackgroundImage{get{return base.BackgroundImage;}}
		/// <summary>表示されているテキストを取得または設定します</summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public override string Text{get{return base.Text;}}
		#endregion
	}
}
