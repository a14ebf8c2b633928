/*
 * Starts the main menu scene. It frees unused memory, fades the camera in from black over 2 s,
 * plays the music object at its saved volume and scales the title and loading textures. When the
 * fade completes, the left, bottom and rate menus slide in. A coroutine also removes the fade
 * overlay after 3 s, whether or not the completion callback has fired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenu : MonoBehaviour
{


    public GameObject LeftMenu;
    public GameObject BottomMenu;
    public GameObject RateMenu;
    public GameObject menuObject;
    public GameObject loading;
    public GameObject menuRoot;
    public Camera secondCamera;


    public GameObject menu3d;
    public GUITexture mainTitle;
    public GameObject backButton;
    public GameObject playModesButtons;

    public GameObject optionsPanel;
    private Vector3 point;

    private GUITexture multiplayerButton;

    private Vector3 sPoint;

    private List<GUITexture> textures = new List<GUITexture>();
    private Dictionary<GUITexture, TextureAction> events = new Dictionary<GUITexture, TextureAction>();
    void Start()
    {
        GC.Collect();
        Resources.UnloadUnusedAssets();

        __AspectRatio.InitResolution();

        Debug.Log(Application.systemLanguage);
        iTween.CameraFadeAdd();
        // oncomplete names FadeComplete on this object, and iTween calls it by message when the
        // fade ends.
        iTween.CameraFadeFrom(iTween.Hash("time", 2f, "amount", 1, "oncomplete", "FadeComplete", "oncompletetarget", gameObject));
        StartCoroutine(WaitForFailedFadeOut());

        GameObject[] array = GameObject.FindGameObjectsWithTag("Music");

        // Music plays only when exactly one object is tagged Music; with none or several, audio is
        // left untouched.
        if (array != null && array.Length == 1)
        {
            array[0].audio.enabled = true;
            array[0].audio.volume = Preferences.GetFloat("musicVolume", 1);
            array[0].audio.Play();
        }

        __AspectRatio.AdjustTexture(mainTitle);
        __AspectRatio.AdjustTexture(loading.GetComponent<GUITexture>());
    }

    void FadeComplete()
    {
        iTween.CameraFadeDestroy();

        TW.MoveMarkerNoActivate(LeftMenu,true).Dur(0.5f);
        TW.MoveMarkerNoActivate(BottomMenu,true).Dur(0.5f);
        TW.MoveMarkerNoActivate(RateMenu, true).Dur(0.5f);
    }

    private IEnumerator WaitForFailedFadeOut()
    {
        yield return new WaitForSeconds(3);
        iTween.CameraFadeDestroy();
    }

    void Complete()
    {
    }


    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            // Records the press position in sPoint on each Fire1 press.
            sPoint = Input.mousePosition;
        }
    }

    GUITexture FindTexture(string name)
    {
        GameObject tempObject = menuObject.transform.FindChild(name).gameObject;
        return tempObject.GetComponent<GUITexture>();
    }

}
