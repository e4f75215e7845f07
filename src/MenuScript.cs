/// <summary>
/// Static bgSound flag, true unless changed, read without an instance.
/// </summary>
public class MenuScript
{
	public static bool bgSound = true;
}
