/// <summary>
/// The phase of play, deploying or combat, that abilities list as playable.
/// </summary>
public enum GamePhase {
	DEPLOY, COMBAT
}
