/*
 * Static observer list: Notify calls every registered listener in registration order, and
 * Restarting clears them all, so listeners must register again.
 */
using System.Collections.Generic;

public class EventManager {
	private static List<EventListener> observers = new List<EventListener>();
	public static void RegisterListener(EventListener listener){
		observers.Add(listener);
	}
	
	public static void Notify(EventsEnum aEvent, params System.Object[] data){
		foreach(EventListener observer in observers){
			observer.OnEvent( aEvent, data);
		}
	}
	
	public static void Restarting(){
		observers.Clear();
	}
}
