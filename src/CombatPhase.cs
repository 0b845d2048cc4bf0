/// <summary>
/// Where Game is within one fight; NONE between fights.
/// </summary>
public enum CombatPhase {
	NONE, COMBAT_START, REACTION, FIGHT
}
