/*
 * Blocks attacks on any target whose name starts with Egypt while the gates object is active,
 * telling the player why; every other attack is allowed.
 */
using UnityEngine;

public class PreventAttack : AttackEvent {
	
    public GameObject gates;
    
    public override bool CanAttack( Foundation source, Foundation target ){
        
        if( target.name.StartsWith( "Egypt" ) && gates.active ){
            PlayerController.GetHud().ShowMessage("First we have to defeat the walls!!");
            return false;
        }
        
        return true;
    }
}
