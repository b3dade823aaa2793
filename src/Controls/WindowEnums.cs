/*
 * Enumerations for window styling: icon visibility, shadow placement and title bar layout, each
 * numbered from 0.
 */
namespace WinFi.Controls
{
	public enum AcrylicWindowStyle
	{
		Normal = 0,
		NoIcon = 1,
		None = 2
	}

	public enum ShadowMode
	{
		Content = 0,
		Inner = 1,
		Outer = 2
	}

	public enum TitleBarMode
	{
		Default = 0,
		Extend = 1
	}
}
