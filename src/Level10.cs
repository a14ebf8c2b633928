/*
 * Reacts to a win at the foundation named Gates by activating two objects and showing a victory
 * dialog; other events and foundations are ignored.
 */
using UnityEngine;

public class Level10 : MonoBehaviour, EventListener {
    
    public GameObject vanish1;
    public GameObject vanish2;
    
	void Start () {
	  
      EventManager.RegisterListener( this );
	}
    
    public void OnEvent( EventsEnum aEvent, params object[] data) {
        
        if( aEvent == EventsEnum.BASE_WIN ){
        
            // Assumes BASE_WIN passes the captured Foundation as the first data item.
            Foundation target = (Foundation)data[0];
            
            if ( target.name == "Gates" ){
                vanish1.SetActiveRecursively( true );
                vanish2.SetActiveRecursively( true );
                PlayerController.GetHud().ShowDialog("We made it!", "We have defeated the walls,\nThe city will be ours!!", false );               
            }
            
        }
	}
}
