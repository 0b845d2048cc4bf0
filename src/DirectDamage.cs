/// <summary>
/// On the master client, deals damage to every target without running procs, then resolves the base
/// ability.
/// </summary>
public class DirectDamage : Ability {
	public int damage;

	public override void Resolve(Card[] targets, int optionalParameter){
		if(PhotonNetwork.isMasterClient)
			foreach(var t in targets)
				t.TakeDamage(card, damage, false, false);
		base.Resolve(targets, optionalParameter);
	}
}
