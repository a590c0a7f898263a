/// <summary>
/// The scene's menu. keyboard is the name keyboard, whose backspace repeat runs on it.
/// </summary>
public class Menu2D : AbstractMenu2D
{
	public Keyboard keyboard;

	void Awake()
	{
		BrGlobals.menu = this;
	}
}
