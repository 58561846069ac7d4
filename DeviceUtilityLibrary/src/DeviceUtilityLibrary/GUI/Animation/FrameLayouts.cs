namespace DeviceUtilityLibrary.GUI.Animation
{
	/// <summary>
	/// Layout is either horizontal or vertical. Horizonal means that all
	/// frames are arranged in a horizontal line (left to right). Vertical means
	/// that all frames are arranged in a vertical line (top to bottom).
	/// </summary>
	public enum FrameLayouts
	{
		Horizontal, Vertical
	}
}
