/// <summary>
/// Scene build indices passed to Application.LoadLevel by the buttons.
/// </summary>
public class Levels{
	public const int TOUCH_DETECTION = 0;
	public const int GAME = 2;
	public const int MENU = 1;
	public const int OPTIONS = 3;
	public const int HOW_TO_PLAY = 4;
	
}
