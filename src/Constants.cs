
public class Constants {

	/// <summary>
	/// Compared with modeGameSelected; any other mode is expert.
	/// </summary>
	public const int MODE_GAME_NORMAL = 0;

	// Points sent boxed with IncreaseScore.
	public const int ScoreJump = 10;
	public const int ScoreCoin = 25;

	/// <summary>
	/// How far the player is lifted off a hazard when a heart is lost.
	/// </summary>
	public const float sizeToJumpWhenHeartLost = 0.5f;

	/// <summary>
	/// Lives given by the reward screens at levels 5, 10 and 15.
	/// </summary>
	public const int lifesToAdd = 5;

	// Hearts a level starts with, and lives a run starts with.
	public const int hearts = 2;
	public const int lifes = 10;
}
