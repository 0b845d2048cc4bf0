/// <summary>
/// The cards and damage numbers handed to each Proc.
/// </summary>
public class ProcCtx {
	public Card source, target;
	public int damage, excessDamage;
}
