/*
 * Selects this campaign when a release lands on its own collider. The 3D menu turns to anglesTo,
 * and if the campaign is playable its level panel slides in with refreshed lock states.
 */
using UnityEngine;

public class CampaignSelecter : MonoBehaviour {

	public GameObject menu3d;
	public float anglesTo = 0;
	public bool isPlayable = true;
	public GameObject UIPanel;
	public Camera cam;
	public GameObject logo;

	void Start () {
		UIPanel.GetComponent<ItemEnabled>().StartUp();
	}

	public void DoUpdate()
	{
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		// Only layer 16 is hit-tested; FallTouch calls DoUpdate for each of its four selectors.
		if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1<<16))
		{
			if(hit.collider.gameObject != gameObject) return;
			
			PanelMaster.HidePanels();


			TW.Rotate(menu3d, new Vector3(0,anglesTo,0)).Dur(0.5f);

			logo.active = false;

            if (isPlayable)
            {

                UIPanel.SetActiveRecursively(true);
                TW.MoveMarkerNoActivate(UIPanel, true).Dur(0.5f).EaseOutQuad();
                UIPanel.GetComponent<ItemEnabled>().UpdateState();
            }
            
		}
	}

}
