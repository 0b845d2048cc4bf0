/// <summary>
/// Deals damage to its targets when triggered, or when its card attacks or takes damage as
/// procOn chooses; an item procs with the troop it equips.
/// </summary>
public class DmgOnTrigger : TriggeredAbility {
	public enum ProcOn {NONE, ATTACK, TAKE_DAMAGE}

	public ProcOn procOn;
	public int damage;
	public ProcCtx procCtx;

	protected override void Start(){
		base.Start();
		if(procOn == ProcOn.ATTACK)
			card.OnAttack += ProcHandler;
		if(procOn == ProcOn.TAKE_DAMAGE)
			card.OnTakeDamage += ProcHandler;
	}

	protected virtual bool ProcHandler(ProcCtx ctx){
		procCtx = ctx;
		Play(new Card[]{procOn == ProcOn.ATTACK ? ctx.target : ctx.source});
		return true;
	}

	public override void Resolve(Card[] targets, int optionalParameter){
		if(PhotonNetwork.isMasterClient)
			foreach(var t in targets)
				t.TakeDamage(card, damage, false, false);
		base.Resolve(targets, optionalParameter);
	}
}
