/// <summary>
/// Holds the static patch-mode flag, which starts false.
/// </summary>
public class Config
{
	public static bool isPatchMode = false;
}
