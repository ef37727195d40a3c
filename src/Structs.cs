/// <summary>
/// Enums shared by the scripts: the screen the game is on and the mode being played.
/// </summary>
public class Structs
{
	public enum GameState
	{
		SplashMenu,
		MainMenu,
		SelectMode,
		HowTo,
		ReadyGo,
		Play,
		Pause,
		GameOver
	}

	public enum TypeGame
	{
		Free,
		Multi,
		Cake
	}
}
