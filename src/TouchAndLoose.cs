/*
 * Any collision with this object, or any trigger entering it, makes the HUD report a lost game.
 */
using UnityEngine;

public class TouchAndLoose : MonoBehaviour 
{
	void OnCollisionEnter(Collision other){
		PlayerController.GetHud().GameLoss();
	}
	void OnTriggerEnter(){
		PlayerController.GetHud().GameLoss();
	}
}
