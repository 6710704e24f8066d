using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Belvanor.Forms
{
	/// <summary>
	/// Members map one-to-one onto gradient directions through LocalLib.GradientTypeToLinearMode, so
	/// reordering or renaming them must keep that mapping in step.
	/// </summary>
	public enum GradientStyle{
		Horizontal,
		Vertical,
		ForwordDiagonal,
		BackwordDiagonal,
	}

	/// <summary>
	/// グラデーション描画対応のパネルコントロールです
	/// </summary>
	[ToolboxBitmap(typeof(GradationPanel))]//コントロールボックスのアイコン
	public class GradationPanel : System.Windows.Forms.Panel
	{
		//private領域*************************
		//プロパティ貯蔵用変数
		///	スタート色
		private Color mStartColor;
		///	フィニッシュ色
		private Color mFinishColor;
		///	グラデーション方向
		private GradientStyle mGradientType;
		//private領域*************************
		
		/// <summary>
		/// グラデーション描画対応のパネルコントロールを初期化をします
		/// </summary>
		public GradationPanel()
		{
			//基本設定
			StartColor = Color.Blue;//指定色ブルー
			// These match the DefaultValue attributes below, so the designer omits unchanged
			// values from generated code; keep both in step.
			FinishColor = Color.White;//指定色ホワイト
			GradientType = GradientStyle.Horizontal;//指定水平
		}
		
		//public プロパティなど
		/// <summary>
		/// グラデーション開始色を取得・設定します
		/// </summary>
		[Category("表示"),Description("グラデーション開始色を指定します。")
		,DefaultValue(typeof(Color),"Blue")
		]
		public Color StartColor{
			// Every setter invalidates so a colour or direction change repaints at once, including
			// at design time.
			set{mStartColor = value;Invalidate();}
			get{return mStartColor;}
		}

		/// <summary>
		/// グラデーション終了色を取得・設定します
		/// </summary>
		[Category("表示"),Description("グラデーション終了色を指定します。")
		,DefaultValue(typeof(Color),"White")
		]
		public Color FinishColor{
			set{mFinishColor = value;Invalidate();}
			get{return mFinishColor;}
		}

		/// <summary>
		/// グラデーションの方向を取得・設定します
		/// </summary>
		[Category("表示"),Description("グラデーションの方向を指定します。")
		,DefaultValue(typeof(GradientStyle),"Horizontal")
		]
		public GradientStyle GradientType{
			set{mGradientType = value;Invalidate();}
			get{return mGradientType;}
		}

		/// <summary>
		/// Foreground色を取得・設定します
		/// </summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public override Color ForeColor{
			// Overridden only to hide the property from the designer and IntelliSense; the
			// gradient covers whatever BackColor would paint.
			get{return base.ForeColor;}
			set{base.ForeColor = value;}
		}

		/// <summary>
		/// Background色を取得・設定します
		/// </summary>
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public override Color BackColor{
			get{return base.BackColor;}
			set{base.BackColor = value;}
		}
		//public プロパティなど******************

		//イベント
		/// <summary>
		/// 背景描画を実施する場合に発生します
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			//背景を描画する
			base.OnPaintBackground(pevent);
			
			//グラフィックオブジェクトを取得
			Graphics g = pevent.Graphics;

			//グラデーション描画用オブジェクトを作成して塗りつぶす（グラデーションはパネル全体で計算）
			using(LinearGradientBrush brush = new LinearGradientBrush(
				this.ClientRectangle,
				this.StartColor,
				this.FinishColor,
				LocalLib.GradientTypeToLinearMode(this.GradientType)))
				g.FillRectangle(brush, pevent.ClipRectangle);
		}
	}
}
