/*
 * Spell-casting building: the player picks a power through the OnCmd_Power handlers, and Attack on
 * an attackable base starts a timed cast. The cast spends 2 coins and plays a marker and an icon
 * animation. After a wait it spawns the chosen MagicPower prefab at the target, starts the HUD
 * mana cooldown and applies the power. After MaxUse casts the mana bar and the icon are disabled.
 */
using UnityEngine;
using System.Collections;

public class Magic : Foundation
{
    public GameObject markerEffect;
    public GameObject MagicA, MagicB, MagicC, MagicD, MagicE;
    public GameObject selectedMagic;
    public AudioClip attackSound;

    /// <summary>
    /// Number of casts allowed; usedTimes goes up at the start of each cast and is checked at its
    /// end.
    /// </summary>
    public int MaxUse = 5;
    [HideInInspector]
    public int usedTimes;
    GameObject aicon;


    public override void  Start ()
    {
        BaseManager.Register(this);
        selectedMenu = PlayerController.GetHud().GetPowerA();
        
        // get the selection plane and hide it.
        selectionPlane = transform.FindChild("Selection").gameObject;
        selectionPlane.active = false;
        
        selectionLines = GetComponentInChildren< ParticleEmitter >();
        selectionLines.emit = false;
        
        aicon = transform.FindChild("Icon").gameObject;
        
        PlayerController.GetHud().isMagicAvailable = true;
        
    }
    
    public override void Attack (bool isEnemy, Foundation target)
    {
        if(target is AttackableBase) {
            // Only attackable bases can be targeted; any other Foundation plays the forbidden
            // effect and costs nothing.
            StartCoroutine(WaitForIt(target));
        }
        else {
            GlobalEffects.PlayForbidden();
        }
    }
    
    IEnumerator WaitForIt (Foundation target)
    {
        usedTimes ++;
        PlayerController.GetHud().isMagicAvailable = false;
        PlayerController.Coins -= 2;
        PlayerController.GetHud().UpdateCoins();
        Vector3 pos = target.transform.position;

        Instantiate(markerEffect, pos, Quaternion.identity );
        aicon.animation.Play("spell");
        
        audio.clip = attackSound;
        audio.volume = Preferences.GetFloat("fxVolume", 1.0f);
        audio.Play();
                                
        yield return new WaitForSeconds(1.5f);
        EventManager.Notify(EventsEnum.MAGIC_TARGET_SELECTED);
        
        // selectedMagic is read only after the 1.5 s wait, so switching powers during that wait
        // changes what this cast spawns; the prefab must carry a MagicPower, as mp is used
        // directly.
        GameObject go = Instantiate(selectedMagic, pos, Quaternion.identity) as GameObject;
        MagicPower mp = go.GetComponent<MagicPower>();
        audio.clip = mp.sound;
        audio.volume = Preferences.GetFloat("fxVolume", 1.0f);
        audio.Play();
        
                
        float coolDownTime = mp.GetCoolDown();
        PlayerController.GetHud().CicleMana(coolDownTime);
        
        AttackableBase targetBase = (AttackableBase) target;
        mp.DoMagic(targetBase);

        // Clamps Count into 0..maxCount after the power's immediate effect; for example, a Count
        // of 4 hit by the fire power becomes -6 and is set to 0.
        if(targetBase.Count < 0) {
            targetBase.Count = 0;
        }
                
        if(targetBase.Count > targetBase.maxCount) {
            targetBase.Count = targetBase.maxCount;
        }
        
        yield return new WaitForSeconds(2.4f);
        aicon.animation.Play("idle");
                
        if (usedTimes >= MaxUse) {
            PlayerController.GetHud().DisableManaBar();
            aicon.SetActiveRecursively(false);
        }        
    }
  
    void OnCmd_PowerA ()
    {
        selectedMagic = MagicA;
    }
    void OnCmd_PowerB ()
    {
        selectedMagic = MagicB;
    }
    void OnCmd_PowerC ()
    {
        selectedMagic = MagicC;
    }
    void OnCmd_PowerD ()
    {
        selectedMagic = MagicD;
    }
    void OnCmd_PowerE ()
    {
        selectedMagic = MagicE;
    }
}
