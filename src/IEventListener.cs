/// <summary>
/// Receives each notification it registered for, with the data it was posted with.
/// </summary>
public interface IEventListener {
	void Notify(Notification n, object data);
}
