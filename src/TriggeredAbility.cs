/// <summary>
/// An ability that fires on its trigger notification when OnTriggered agrees.
/// </summary>
public class TriggeredAbility : Ability, IEventListener {
	public Notification trigger;

	protected virtual void Start(){
		NotificationCenter.AddListener(this, trigger);
	}

	protected virtual void OnDestroy(){
		NotificationCenter.RemoveListener(this, trigger);
	}

	public virtual void Notify(Notification n, object data){
		if(n == trigger && OnTriggered(data, n))
			GameController.instance.StartTargeting(this);
	}

	protected virtual bool OnTriggered(object data, Notification n){
		return !Exhausted;
	}
}
