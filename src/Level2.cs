/*
 * Listens to game events: dismissing a dialog with option 1 resets the timer, and the first win at
 * GreekCalvary shows the new-unit screen one second later.
 */
using UnityEngine;
using System.Collections;

public class Level2 : MonoBehaviour, EventListener {

	public TimerToHide timer;    

    void Start () {
      EventManager.RegisterListener( this );
    }

    /// <summary>
    /// Set once, so later BASE_WIN events skip the check and the new-unit screen appears only once.
    /// </summary>
    bool firstCaptured = false;

    public void OnEvent( EventsEnum aEvent, params object[] data) {
        
		
		if( aEvent == EventsEnum.DIALOG_DISMISS )
		{
			int option = (int) data[0];
			switch( option )
			{
				case 1 :
					timer.Reset();
				break;
			}
		}
		
        if( aEvent == EventsEnum.BASE_WIN && !firstCaptured){
        
            Foundation target = (Foundation)data[0];
            
            if ( target != null && target.name == "GreekCalvary" ){
                firstCaptured = true;
				StartCoroutine( WaitForIt() );
                return;
            }
            
        }
    }
	
	IEnumerator WaitForIt() {		
		yield return new WaitForSeconds(1);
        PlayerController.GetHud().ShowNewUnit();
	    
	}

}
