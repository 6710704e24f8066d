/*
 * Maps the shared GradientStyle values to the GDI+ LinearGradientMode used for painting; Vertical
 * and the two diagonal styles have their own cases, and every other value, Horizontal included,
 * falls through to Horizontal.
 */
using System.Drawing.Drawing2D;

namespace Belvanor.Forms
{
	/// <summary>
	/// コントロール間で共有する内部ライブラリです
	/// </summary>
	internal sealed class LocalLib
	{
		private LocalLib(){}

		/// <summary>
		/// グラデーション方向を描画用のLinearGradientModeへ変換します
		/// </summary>
		public static LinearGradientMode GradientTypeToLinearMode(GradientStyle style)
		{
			switch(style){
			case GradientStyle.Vertical:return LinearGradientMode.Vertical;
			case GradientStyle.ForwordDiagonal:return LinearGradientMode.ForwardDiagonal;
			case GradientStyle.BackwordDiagonal:return LinearGradientMode.BackwardDiagonal;
			}
			return LinearGradientMode.Horizontal;
		}
	}
}
