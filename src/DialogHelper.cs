public class DialogHelper
{
	/// <summary>
	/// True while a dialog is on screen.
	/// </summary>
	public static bool isShowing;
}
