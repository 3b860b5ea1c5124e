/// <summary>
/// Three display states for a share button: closed, icon, share windows.
/// </summary>
public enum ButtonShareState
{
	isClosed,
	isIcon,
	isShareWindows
}
