/*
 * Holds the shared state of a capturable base: troop count, upgrade bonuses, difficulty settings,
 * flags and a blocked status. Awake caches the Flag child, and Start, after Foundation's own
 * Start, picks the difficulty set and prepares the optional hero flag, so both must run before
 * Count is written. The Count setter clamps the count, updates the counter label that a subclass
 * assigns, toggles the hero flag and asks PlayerController to check for a tank. AnimateFlag
 * shrinks the flag, then ReduceComplete recolors it by owner and bounces it back, while Block
 * layers timed blocks with a pending counter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AttackableBase : Foundation
{
    public int armor = 20;
    public int maxCount = 30;
    public bool canSendTank = true;
    public bool canAttack = true;
    public bool canSendTroops = true;
    public string civilizationName = string.Empty;
    public bool canSendHero = false;
    public int additionalArmor;
    public float additionalAttack;
    public float additionalGrow;
    public float attackPercentage = .5f;
    public string buildingName;
    public string allowedAttacker;
    
    [HideInInspector]public GameObject flag;
    
    [HideInInspector] public GameObject hero_flag;
    
    [HideInInspector]public GameObject build;
    
    [HideInInspector]public bool isBlocked = false;
    
    public Difficulty casualSettings;
    public Difficulty easySettings;
    public Difficulty mediumSettings;
    public Difficulty hardSettings;
    
    [HideInInspector] public Difficulty difficulty;
    Vector3 heroFlagScale;
    Vector3 flagScale;
    protected TextMesh counter;
    bool isReducing = false;
    private bool previousBlocked;
    private int pendingBlocks;
	// Use this for initialization
    void Awake ()
    {
        flag = transform.FindChild ("Flag").gameObject;
    }
	public override void Start ()
    {
        base.Start ();
        flagScale = flag.transform.localScale;

        // In multiplayer the flag's visibility is left as it is; only single player applies
        // DifficultyManager.ShowFlag.
        if(PlayerController.GetInstance().isMultiplayer)
        {
            difficulty = easySettings;
        }else{
            switch (DifficultyManager.difficulty)
            {
                case DifficultyEnum.CASUAL:
                    difficulty = casualSettings;
                    break;
                case DifficultyEnum.EASY:
                    difficulty = easySettings;
                    break;
                case DifficultyEnum.MEDIUM:
                    difficulty = mediumSettings;
                    break;
                case DifficultyEnum.HARD:
                    difficulty = hardSettings;
                    break;
            }
            flag.SetActiveRecursively(DifficultyManager.ShowFlag);
        }
        // hero_flag is optional; ShowHeroFlag, HideHeroFlag and the Count setter check it for null
        // before use.
        Transform heroFlag = transform.FindChild("hero_flag");
        if (heroFlag != null) {
            hero_flag = heroFlag.gameObject;
            heroFlagScale = hero_flag.transform.localScale;
            hero_flag.active = false;
        }
    }
    
    #region public methods
    public float Count {
        get { return count;}
        // Example with maxCount 30: writing 35 stores 30 and may raise the hero flag if this
        // Player base has upgrade B and can send a hero or tank; writing 7.9 shows "07"; any value
        // below maxCount hides a visible hero flag.
        set {
            count = value; 
            if (count >= maxCount) {
                count = maxCount;
                if (hero_flag != null)
                {
                    if (!hero_flag.active)
                    {
                        if (canSendHero || canSendTank) {
                            if (isUpgradeB && tag == "Player")
                                ShowHeroFlag ();
                        }
                    }
                }
            } else {
  
                if(hero_flag != null && hero_flag.active)
                    HideHeroFlag ();
            }
            // This runs after the hero-flag checks, so a negative or fractional value such as 0.6
            // first counts as below maximum, is then stored as 0 and shows "00".
            if (count < 1) {
                count = 0;
            }
            if (count >= 10) {
                counter.text = ((int)count).ToString ();
            } else {
                counter.text = "0" + ((int)count).ToString ();
            }
            
            PlayerController.CheckForTank(this);
        }
    }
    /// <summary>
    /// Grows the flag from zero to its stored scale over half a second; iTween then calls
    /// ReduceComplete2 on this object, which plays the flag's sound.
    /// </summary>
    public void ShowHeroFlag ()
    {
        if (hero_flag == null)
            return;
        EventManager.Notify(EventsEnum.SPECIAL_UNIT_READY,null);
        hero_flag.active = true;
        hero_flag.transform.localScale = Vector3.zero;
        iTween.ScaleTo (hero_flag, iTween.Hash ("scale", heroFlagScale, "time", .5f, "oncomplete", "ReduceComplete2", "oncompletetarget", gameObject));
    }
    
    public void HideHeroFlag ()
    {
        if (hero_flag == null)
            return;
        hero_flag.transform.localScale = Vector3.zero;
        hero_flag.active = false;
    }
    
    /// <summary>
    /// When the flag is inactive or missing, ReduceComplete runs at once so the colors are still
    /// updated for the new owner.
    /// </summary>
    public void AnimateFlag (bool enemy)
    {
        if (flag != null) {
            if(flag.active) {
                Vector3 scale = flagScale * 0.1f;
                iTween.ScaleTo (flag, iTween.Hash ("scale", scale, "time", .5f, "oncomplete", "ReduceComplete", "oncompletetarget", gameObject));
            } else {
                ReduceComplete ();
            }
        }else{
            ReduceComplete();
        }
    }
    
    /// <summary>
    /// ProcessColors runs first so the flag pops back already wearing the owner's material; the
    /// bounce restores the scale cached in Start.
    /// </summary>
    void ReduceComplete ()
    {
        ProcessColors ();
        
        if (flag != null && flag.active) {
            flag.audio.volume = Preferences.GetFloat("fxVolume",1);
            flag.audio.Play();
            iTween.ScaleTo (flag, iTween.Hash ("scale", flagScale, "time", .5f, "easetype", iTween.EaseType.easeOutBounce));
        }
    }

    void ReduceComplete2 ()
    {
        if (!isReducing) {
            hero_flag.audio.volume = Preferences.GetFloat("fxVolume",1);
            hero_flag.audio.Play();
        } else {
            hero_flag.active = false;
        }
    }
    
    /// <summary>
    /// Restores the blocked state from before the first of overlapping blocks once the last of them
    /// ends.
    /// </summary>
    public void Block (float time)
    {
        // Example: Block(2) at t=0 saves isBlocked=false; Block(3) at t=1 saves nothing. The first
        // wait ends at t=2 with one block still pending, so the base stays blocked until t=4, when
        // false is restored.
        if (pendingBlocks++ == 0)
            previousBlocked = isBlocked;
        isBlocked = true;
        StartCoroutine (WaitForUnlock (time));
    }
    
    IEnumerator WaitForUnlock (float time)
    {
        yield return new WaitForSeconds (time);
        if (--pendingBlocks == 0)
            isBlocked = previousBlocked;
    }

	public void ProcessColors ()
    {
        // Material names are built from civilizationName plus the current tag, so the colors
        // follow whichever side owns the base after its tag changes.
        Material mc = PlayerController.GetMaterial (civilizationName + tag + "FlagMaterial");
        flag.renderer.material = mc;
        if (build != null) {
            build.renderer.material = PlayerController.GetMaterial (civilizationName + tag + "Material");
        }
    }

    #endregion
}
