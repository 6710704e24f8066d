namespace Belvanor.Forms
{
	/// <summary>
	/// マーキーの動作を定義します
	/// </summary>
	public enum MarqueeBehavior
	{
		///	スクロール
		Scroll,
		///	スライド
		Slide,
		///	往復
		Alternate,
		///	停止
		Stop,
	}

	/// <summary>
	/// マーキーの移動方向を定義します
	/// </summary>
	public enum MarqueeDirection
	{
		///	左
		Left,
		///	右
		Right,
		///	上
		Up,
		///	下
		Down,
	}
}
