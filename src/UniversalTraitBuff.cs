/// <summary>
/// A BuffAbility subclass whose Ability.State records zero uses.
/// </summary>
public class UniversalTraitBuff : BuffAbility {
}
