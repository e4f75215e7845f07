/// <summary>
/// Game state and SPEED kept as statics, set directly by Program and the tests.
/// </summary>
public class GameManager
{
	public enum State { Play, Pause, Gameover }

	public static State gameState;
	public static float SPEED;
}
