public class Player {
	/// <summary>
	/// The local player has finished the current step; the game clears it when it moves on.
	/// </summary>
	public static bool Ready;

	public bool IsMe;
}
