/// <summary>
/// Observer of the game's events, registered with EventManager.
/// </summary>
public interface EventListener
{
	void OnEvent(EventsEnum aEvent, params object[] data);
}
