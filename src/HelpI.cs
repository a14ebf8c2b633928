/*
 * Drives the building help screen, which is built from GUITexture and GUIText children of parent.
 * Start scales everything to the screen, swaps fonts on HD displays and shows the HouseBG
 * building. Update hit-tests the textures on each press: a building texture refills the whole
 * page, a civilization switch refills only the units, Back returns to the main menu and MoreBG
 * opens a web page. Fill sets current, which FillUnits reads, so Fill must run before any
 * civilization switch.
 */
using UnityEngine;

public class HelpI : MonoBehaviour
{


    public GameObject parent;
	public Font fontHd1;
	public Font fontHd2;
    /// <summary>
    /// Filled once in Start and reused for hit-testing on every press.
    /// </summary>
    private GUITexture[] textures;
	
	public GUITexture loading;

    /// <summary>
    /// The building shown on screen; Fill sets it and FillUnits reads it.
    /// </summary>
    private BuildingHelp current;

    void Start()
    {
        textures = parent.GetComponentsInChildren<GUITexture>();

        // Resolution must be initialised before any texture or text is adjusted.
        __AspectRatio.InitResolution();
        foreach (GUITexture t in textures)
        {
            __AspectRatio.AdjustTexture(t);
        }

        GUIText[] texts = parent.GetComponentsInChildren<GUIText>();
        foreach (GUIText text in texts)
        {
            __AspectRatio.AdjustText(text);
			if(__AspectRatio.IsHD)
			{
				// On HD screens, texts using the title font get fontHd1 and every other text gets
				// fontHd2.
				if(text.font.name == "DIOGENES TH Title")
				{
					text.font = fontHd1;	
				}else{
					text.font = fontHd2;		
				}
				
			}
        }
		
		__AspectRatio.AdjustTexture(loading);
		
		// HouseBG is the building shown when the page opens.
		BuildingHelp bh = parent.transform.FindChild("HouseBG").GetComponent<BuildingHelp>();
		
		Fill (bh);
    }

    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            // Textures are tested in GetComponentsInChildren order. Building, civilization and
            // Back hits return at once, while a MoreBG hit keeps scanning.
            foreach (GUITexture t in textures)
            {
                if (t.HitTest(Input.mousePosition))
                {

                    BuildingHelp bh = t.GetComponent<BuildingHelp>();
                    if (bh != null)
                    {
                        Fill(bh);
                        return;
                    }

                    CivSwitch cs = t.GetComponent<CivSwitch>();
                    if (cs != null)
                    {
                        FillUnits(cs.civNumber);
                        return;
                    }

                    if (t.name == "Back")
                    {
						// Blacks out the background and shows the loading texture before the help
						// page is hidden, so something stays on screen while MainMenu loads
						// asynchronously.
						Camera.main.backgroundColor = Color.black;
						loading.enabled = true;
                        parent.SetActiveRecursively(false);
                        PlayerController.CleanUp();
                        Application.LoadLevelAsync("MainMenu");
                        return;
                    }


                    if (t.name == "MoreBG")
                    {
                        Application.OpenURL("http://www.cylevel.net/index.php/component/content/article/15-about-joomla/245/");
                    }
                }
            }
        }
    }

    void Fill(BuildingHelp h)
    {
        current = h;

        FindText("UnitName", h.buildName);
        FindText("DescriptionText", h.description);
        FindText("UpgradesText", h.upgrades.ToString());
        FindText("AttackText", h.attackPower.ToString());
        // Shows the Greek units first, which also resets the civilization icon and heading.
        FillUnits(0);
        FindText("SpecialDescription", h.specialDescription);

        FindTexture("IconEgypt", h.egypt);
        FindTexture("IconNormans", h.norman);
        FindTexture("IconViking", h.viking);
    }

    public void FillUnits(int civilization)
    {
        // These defaults apply to any civilization number outside 0 to 3: no icons, the primary
        // label reads No Units and the secondary label is empty.
        Texture t = null;
        Texture sec = null;
        string primName = "No Units";
        string ssecName = string.Empty;

        switch (civilization)
        {

            case 0:
                t = current.greekPrimary;
                sec = current.greekSecondary;
                primName = current.greekPrimaryName;
                ssecName = current.greekSecondaryName;
                FindTexture("Icon", current.greek);
                // The heading child is named Greeks, but it receives the name of whichever
                // civilization is chosen.
                FindText("Greeks", "Greeks");
                break;

            case 1:
                t = current.egyptPrimary;
                sec = current.egyptSecondary;
                primName = current.egyptPrimaryName;
                ssecName = current.egyptSecondaryName;
                FindTexture("Icon", current.egypt);
                FindText("Greeks", "Egyptians");
                break;

            case 2:
                t = current.vikingPrimary;
                sec = current.vikingSecondary;
                primName = current.vikingPrimaryName;
                ssecName = current.vikingSecondaryName;
                FindTexture("Icon", current.viking);
                FindText("Greeks", "Vikings");
                break;

            case 3:
                t = current.normanPrimary;
                sec = current.normanSecondary;
                primName = current.normanPrimaryName;
                ssecName = current.normanSecondaryName;
                FindTexture("Icon", current.norman);
                FindText("Greeks", "Normans");
                break;

        }

        FindTexture("PrimaryIcon", t);
        FindText("PrimaryIcon/PrimaryUnitText", primName);
        FindTexture("SecondaryIcon", sec);
        FindText("SecondaryIcon/SecondaryUnitText", ssecName);
    }

    /// <summary>
    /// Paths are relative to parent and may be nested, as in PrimaryIcon/PrimaryUnitText.
    /// </summary>
    private void FindText(string path, string text)
    {
        parent.transform.FindChild(path).guiText.text = text;
    }

    private void FindTexture(string path, Texture t)
    {
        parent.transform.FindChild(path).guiTexture.texture = t;
    }
}
