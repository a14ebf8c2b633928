/*
 * Static front for the multiplayer connection screen. Connected swaps the main panel for a waiting
 * panel and starts a 10 s timer, PlayerName shows the opponent's alias, and Disconnected swaps the
 * panels back. Every static uses the instance set in Start.
 */
using UnityEngine;

public class MPGUIManager : MonoBehaviour
{
    public GameObject mainPanel;
    public GameObject panel;

    public UILabel connectedLabel;
    public GUITexture bg;

    public GUITexture logo;

    private static MPGUIManager instance;
    void Start()
    {
        instance = this;

        __AspectRatio.InitResolution();

        // Stretches the background to the full screen size in pixels.
        Rect r = bg.pixelInset;
        r.width = Screen.width;
        r.height = Screen.height;
        bg.pixelInset = r;

        __AspectRatio.AdjustTexture(logo);
    }
    private bool waiting;

    /// <summary>
    /// Runs 10 s after Connected; if still waiting, it shows a timeout message and disconnects 2 s
    /// later.
    /// </summary>
    private void StartTimeOut()
    {
        if (waiting)
        {
            instance.connectedLabel.text = "Connection timeout!";
            Invoke("Disconnected", 2);
        }

    }

    public static void Connected()
    {
        instance.mainPanel.SetActiveRecursively(false);
        instance.panel.SetActiveRecursively(true);

        instance.connectedLabel.text = "Waiting";
        instance.waiting = true;
        

        instance.Invoke("StartTimeOut", 10);
    }

    public static void PlayerName(string alias)
    {
        instance.connectedLabel.text = "Connected to " + alias;
    }

    public static void Disconnected()
    {
        instance.waiting = false;
        instance.panel.SetActiveRecursively(false);
        instance.mainPanel.SetActiveRecursively(true);
    }
}
