/*
 * A list box that splits drawing of each item into an icon area and a text area and leaves both to
 * subscribers of the DrawIcon and DrawText events. OnDrawItem, which the list box raises in an
 * owner-draw mode, builds the two rectangles from the item bounds and IconSize and calls
 * OnDrawIcon before OnDrawText. Setting IconSize also resets ItemHeight so that rows fit both the
 * font and the icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Belvanor.Forms
{
	/// <summary>
	/// アイコンリストボックスコントロール
	/// </summary>
	[ToolboxBitmap(typeof(IconListBox))]//コントロールボックスのアイコン
	public class IconListBox : System.Windows.Forms.ListBox
	{
		//独自イベント
		///	アイコン描画時
		[Category("表示"),Description("アイコンを描画する際のイベントです")]
		public event System.Windows.Forms.DrawItemEventHandler DrawIcon;
		///	テキスト描画時
		[Category("表示"),Description("テキストを描画する際のイベントです")]
		public event System.Windows.Forms.DrawItemEventHandler DrawText;
		
		//private領域*************************
		///	アイコンサイズ
		private Size iconSize;
		//private領域*************************
		
		//保護プロパティなど

		/// <summary>
		/// 独自のアイコンサイズを取得・設定します
		/// </summary>
		protected System.Drawing.Size IconSize
		{
			get{return this.iconSize;}
			set{
				// Unchanged sizes skip the re-measure, so repeated assignments do not reset
				// ItemHeight.
				if(this.iconSize != value){
					this.iconSize = value;
					//文字の大きさとアイコンの高さから適正な高さを設定
					using(Graphics g = this.CreateGraphics())
						this.ItemHeight=(int)(g.MeasureString("gM",this.Font).Height);
					// The taller of the two wins: with a 15-pixel text height, a 16-pixel icon
					// gives rows of 16, while a 12-pixel icon keeps them at 15.
					if(this.iconSize.Height >= this.ItemHeight)
						this.ItemHeight = this.iconSize.Height;
				}
			}
		}
		//保護プロパティなど******************

		//イベント

		/// <summary>
		/// 所属アイコン付きアイテムを描画する時に実行します OnDrawIconとOnDrawTextを呼びます
		/// </summary>
		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
			// The icon rectangle is centred vertically in the row: bounds Y=40 and height 20 with
			// a 16-pixel icon give 40+10-8 = 42. The text rectangle starts after the icon width
			// and is narrowed by the same amount. Both share the item's index, state and colors.
			base.OnDrawItem(e);

			//アイコン描画イベント実行
			this.OnDrawIcon(new DrawItemEventArgs(e.Graphics,e.Font,new Rectangle(e.Bounds.X,e.Bounds.Y+e.Bounds.Height/2-iconSize.Height/2,iconSize.Width,iconSize.Height),e.Index,e.State,e.ForeColor,e.BackColor));

			//テキスト描画イベント実行
			this.OnDrawText(new DrawItemEventArgs(e.Graphics,e.Font,new Rectangle(e.Bounds.X+iconSize.Width,e.Bounds.Y,e.Bounds.Width-iconSize.Width,e.Bounds.Height),e.Index,e.State,e.ForeColor,e.BackColor));
		}

		/// <summary>
		/// アイコンリストボックスコントロールのアイコン描画イベントを実行します
		/// </summary>
		protected virtual void OnDrawIcon(DrawItemEventArgs e)
		{
			//アイコン描画イベント実行
			if(this.DrawIcon!=null)
				DrawIcon(this,e);
		}

		/// <summary>
		/// アイコンリストボックスコントロールのデフォルトの文字描画を実行します
		/// </summary>
		protected virtual void OnDrawText(DrawItemEventArgs e)
		{
			// With no subscriber, nothing is drawn in the text area.
			if(this.DrawText!=null)
				DrawText(this,e);
		}
	}
}
