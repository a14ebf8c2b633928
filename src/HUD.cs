/*
 * Builds the in-game heads-up display by instantiating the newUI prefab in Awake and caching its
 * child widgets by hierarchy path, then drives them: coin counter, top menu, mana bar, info panel
 * for a selected base or magic, message and trophy strip, dialogs, versus screen, new-unit panel
 * and background music. It registers with EventManager and reacts to selection and game-start
 * events in OnEvent. The flags isShowingDialog and isShowinInfo are shared: ShowInfo does nothing
 * while a dialog or overlay is up, and ShowDialog remembers whether info was visible so
 * WaitFinished can restore it. Dialogs and the new-unit panel may set Time.timeScale to 0, wait
 * for a tap in a coroutine, restore time and then notify a dismiss event. Awake must run before
 * any other method, since every cached reference is set there.
 */
using UnityEngine;
using System.Collections;
using System;

public class HUD : MonoBehaviour, EventListener
{
	[HideInInspector]
	public bool showCoins=true;

	[HideInInspector]
	public bool playNextLevel=true;
	
	[HideInInspector]
	public string forceNextLevel=string.Empty;

	[HideInInspector]
	public bool isMagicAvailable;

	[HideInInspector]
	public bool showingPopUp;

	[HideInInspector]
	public string selectedItemName=string.Empty;

	/// <summary>
	/// Set in Awake; endTime is written by GameWon or GameLoss, so the two bracket the session, and
	/// startPauseTime is written when the in-game menu opens.
	/// </summary>
	[HideInInspector]
	public DateTime startTime;

	[HideInInspector]
	public DateTime endTime;

	[HideInInspector]
	public DateTime startPauseTime;

	[HideInInspector]
	public TimeSpan pausedTime=TimeSpan.Zero;

	/// <summary>
	/// Id passed to ShowDialog (default -1) and sent back with DIALOG_SKIPPED or DIALOG_DISMISS, so
	/// listeners can tell which dialog closed.
	/// </summary>
	private int currentDialog=-1;
	
	[HideInInspector]
	public bool gameWin;

	public GameObject newUI;
	[HideInInspector]
	public GameObject newUIInstance;
	[HideInInspector]
	public GameObject newUICamera;
	/// <summary>
	/// When true, ShowPopUps returns at once; HidePopUps has no such check.
	/// </summary>
	[HideInInspector]
	public bool disableUpdateMenu;
	
	private GameObject selection;
	private GameObject manaBar;
	private UISlider manaInd;
	private GameObject dialogParent;
	private UILabel dialogTitle;
	private UILabel dialogText;
	private GameObject tapToSkip;
	private GameObject tapToContinue;
	private GameObject dialogClose;

	private GameObject selectedInfoBg;
	private UILabel selectedName;
	private UILabel selectedArmor;
	private UILabel selectedArmorTitle;
	private UILabel selectedRate;
	private UILabel selectedRateTitle;
	private UILabel selectedAttack;
	private UILabel selectedAttackTitle;
	private GameObject selectedBase;
	
	private UILabel coinCount;
	private GameObject coinContainer;
	
	private GameObject msgContainer;
	private GameObject msgIcon;
	private UILabel msgPrimary;
	public Texture msgTrophy;
	public Texture msgTexture;
	public AudioClip popFX;

	private GameObject muteButton;
	[HideInInspector]
	public GameObject menu;

	private GameObject newUnit;
	
	private GameObject loading;
	[HideInInspector]
	public bool isLoading;

	public GameObject musicObj;

	/// <summary>
	/// Set by ShowDialog, ShowVersus and ShowNewUnit and cleared when they close; while set,
	/// ShowInfo refuses to open the info panel.
	/// </summary>
	private bool isShowingDialog;
	/// <summary>
	/// Tracks whether the info panel is visible so ShowDialog can record it in wasShowing.
	/// </summary>
	private bool isShowinInfo;

	private GameObject veil;

	[HideInInspector]
	public GameObject popups;

	[HideInInspector]
	public GameObject magicPopup;

	[HideInInspector]
	public GameObject magicPopups;
	
	[HideInInspector]
	public UICheckbox halfTroops;
	[HideInInspector]
	public UICheckbox hero;
	[HideInInspector]
	public UICheckbox horse;
	[HideInInspector]
	public GameObject upgrade;
	private UICheckbox powerA;

	/// <summary>
	/// newUIInstance must be created before any FindUIText call, because every lookup searches
	/// under it. Transform.FindChild returns null for a missing path, so a renamed child makes the
	/// following .gameObject or GetComponent access throw here.
	/// </summary>
	void Awake(){
		EventManager.RegisterListener(this);
		startTime=DateTime.Now;
		musicObj=Camera.main.transform.FindChild("MusicObj").gameObject;
		newUIInstance=(GameObject)Instantiate(newUI);
		newUICamera=newUIInstance.transform.FindChild("Camera").gameObject;
		menu=newUIInstance.transform.FindChild("Camera/TopLeftAnchor/Panel/Button").gameObject;
		popups=newUIInstance.transform.FindChild("Camera/RightAnchor/SoldierPanel").gameObject;
		halfTroops=popups.transform.FindChild("HalfCheckbox").GetComponent<UICheckbox>();
		hero=popups.transform.FindChild("HeroCheckbox").GetComponent<UICheckbox>();
		horse=popups.transform.FindChild("HorseCheckbox").GetComponent<UICheckbox>();
		upgrade=popups.transform.FindChild("UpgradeButton").gameObject;

		magicPopups=newUIInstance.transform.FindChild("Camera/RightAnchor/MagicPanel").gameObject;
		powerA=magicPopups.transform.FindChild("PowerA").GetComponent<UICheckbox>();

		msgContainer=newUIInstance.transform.FindChild("Camera/BottomAnchor/MessagePanel").gameObject;
		msgPrimary=FindUIText("Camera/BottomAnchor/MessagePanel/MainLabel");
		msgIcon=newUIInstance.transform.FindChild("Camera/BottomAnchor/MessagePanel/Icon").gameObject;
		
		manaBar=newUIInstance.transform.FindChild("Camera/BottomAnchor/ManaPanel").gameObject;
		manaInd=newUIInstance.transform.FindChild("Camera/BottomAnchor/ManaPanel/Progress").GetComponent<UISlider>();
		// Starts the mana slider full; CicleMana later runs it from 0 up to 1.
		manaInd.sliderValue=1;
		
		dialogParent=newUIInstance.transform.FindChild("Camera/BottomAnchor/Panel").gameObject;
		dialogTitle=FindUIText("Camera/BottomAnchor/Panel/TitleLabel");
		dialogText=FindUIText("Camera/BottomAnchor/Panel/TextLabel");
		tapToContinue=newUIInstance.transform.FindChild("Camera/BottomAnchor/Panel/TapAnywhereLabel").gameObject;
		tapToSkip=newUIInstance.transform.FindChild("Camera/BottomAnchor/Panel/SkipLabel").gameObject;
		dialogClose=newUIInstance.transform.FindChild("Camera/BottomAnchor/Panel/CloseButton").gameObject;
		
		newUnit=newUIInstance.transform.FindChild("Camera/Anchor/NewUnitPanel").gameObject;
		
		coinCount=FindUIText("Camera/TopLeftAnchor/Panel/Coins/Coins");
		coinContainer=newUIInstance.transform.FindChild("Camera/TopLeftAnchor/Panel/Coins").gameObject;

		selectedInfoBg=newUIInstance.transform.FindChild("Camera/BottomAnchor/InfoPanel").gameObject;
		selectedBase=newUIInstance.transform.FindChild("Camera/BottomAnchor/InfoPanel/Icon").gameObject;
		selectedName=FindUIText("Camera/BottomAnchor/InfoPanel/MainLabel");
		selectedArmor=FindUIText("Camera/BottomAnchor/InfoPanel/ArmorLabel");
		selectedArmorTitle=FindUIText("Camera/BottomAnchor/InfoPanel/ArmorTitle");
		selectedAttack=FindUIText("Camera/BottomAnchor/InfoPanel/AttackLabel");
		selectedAttackTitle=FindUIText("Camera/BottomAnchor/InfoPanel/AttackTitle");
		selectedRate=FindUIText("Camera/BottomAnchor/InfoPanel/RateLabel");
		selectedRateTitle=FindUIText("Camera/BottomAnchor/InfoPanel/GrowthTitle");
		// The info panel, veil and message strip start hidden and are only shown by the later Show
		// methods.
		selectedInfoBg.SetActiveRecursively(false);

		veil=newUIInstance.transform.FindChild("Camera/Anchor/Veil").gameObject;
		veil.SetActiveRecursively(false);

		msgContainer.SetActiveRecursively(false);

		AdjustOrthoSize();
	}

	public void AdjustOrthoSize(){
	}

	/// <summary>
	/// Freezes scaled time with timeScale 0, pauses the music rather than stopping it, hides the
	/// top menu and disables player input before opening the pause panel.
	/// </summary>
	public void ShowInGameMenu(){
		startPauseTime=DateTime.Now;
		Time.timeScale=0;
		musicObj.audio.Pause();
		HideMenu();

		PlayerController.ToggleEnable(false);
		GetComponent<BlurEffect>().enabled=true;
		newUIInstance.transform.FindChild("Camera/Anchor/Panel").gameObject.SetActive(true);
		AdMobPlugin.ShowBannerView();
	}

	/// <summary>
	/// Only hides the panel; timeScale, music, blur and player input changed by ShowInGameMenu are
	/// not touched here.
	/// </summary>
	public void HideInGameMenu(){
		newUIInstance.transform.FindChild("Camera/Anchor/Panel").gameObject.SetActive(false);
	}
    
	/// <summary>
	/// Syncs the coin label and hides the info panel, then disables the component. Coroutines this
	/// class starts later still run, since disabling a behaviour does not stop them.
	/// </summary>
	void Start () {
		MultiplayerListener.preventLobby=false;
		UpdateCoins();
		HideInfo();
		enabled=false;
	}

	/// <summary>
	/// Renderer.material gives this renderer its own material instance, whereas ShowTrophy writes
	/// to sharedMaterial, which every renderer using that material sees.
	/// </summary>
	public void ShowMessage(string msg){
			msgContainer.SetActiveRecursively(true);
			msgPrimary.text=msg;
			TimerToHide t=msgContainer.GetComponent<TimerToHide>();
			t.Reset();

			msgIcon.renderer.material.SetTexture("_MainTex",msgTexture);

		GlobalEffects.PlayMessage();
	}

	/// <summary>
	/// The localized "Achievement" prefix is joined to msg with no separator, then the achievement
	/// code is reported with progress 100.
	/// </summary>
	public void ShowTrophy(string msg,string code){
			msgContainer.SetActiveRecursively(true);
			msgPrimary.text=Localization.instance.Get("Achievement")+msg;
			msgIcon.active=true;
			msgContainer.active=true;
			msgPrimary.gameObject.active=true;

			msgContainer.GetComponent<TimerToHide>().Reset();

			msgIcon.renderer.sharedMaterial.SetTexture("_MainTex",msgTrophy);
		GlobalEffects.PlayTrophy();
		Achievements.ReportAchievement(code,100);
	}

	public void HideInfo(){
		isShowinInfo=false;
		selectedInfoBg.SetActiveRecursively(false);
	}

	private void ShowInfo(){
		if(isShowingDialog)
			return;
		isShowinInfo=true;
		selectedInfoBg.SetActiveRecursively(true);
	}

	private UILabel FindUIText(string name){
		GameObject myGO=newUIInstance.transform.FindChild(name).gameObject;
		return myGO.GetComponent<UILabel>();
	}

	/// <summary>
	/// The mana bar is tweened back only when magic is available and it is not already at its
	/// marker's start position. The coin label's parent, the Coins container, is hidden with it.
	/// </summary>
	public void HideMenu(){
		if(isMagicAvailable){
			TWPositionMarker tp=manaBar.GetComponent<TWPositionMarker>();
			if(manaBar.transform.localPosition!=tp.start)
				TW.MoveMarkerInverseNoActivate(manaBar,true).NoTimeScale();
		}

		menu.SetActive(false);
		coinCount.transform.parent.gameObject.SetActive(false);
	}

	/// <summary>
	/// Coins are shown and refreshed only when showCoins is true.
	/// </summary>
	public void ShowMenu(){
		menu.SetActive(true);
		if(showCoins){
			coinCount.transform.parent.gameObject.SetActive(true);
			UpdateCoins();
		}
		if(isMagicAvailable){
			TW.MoveMarkerNoActivate(manaBar,true).NoTimeScale();
		}
	}

	/// <summary>
	/// Volume is reread from the fxVolume preference on every call, so setting changes apply to the
	/// next open or close.
	/// </summary>
	public void ShowMagicPopUps(){
		showingPopUp=true;
		magicPopups.audio.volume=Preferences.GetFloat("fxVolume",1f);
		magicPopups.audio.Play();
		TW.MoveMarkerNoActivate(magicPopups,true).NoTimeScale().EaseOutQuad().Dur(0.1f);
	}
	
	public void HideMagicPopUps(){
		showingPopUp=false;
		magicPopups.audio.volume=Preferences.GetFloat("fxVolume",1f);
		magicPopups.audio.Play();
		TW.MoveMarkerInverseNoActivate(magicPopups,true).NoTimeScale().Dur(0.2f);
	}

	public void ShowPopUps(){
		if(disableUpdateMenu)
			return;
		showingPopUp=true;
		popups.audio.volume=Preferences.GetFloat("fxVolume",1f);
		popups.audio.Play();
		TW.MoveMarkerNoActivate(popups,true).NoTimeScale().EaseOutQuad().Dur(0.1f);
	}

	public void HidePopUps(){
		showingPopUp=false;
		popups.audio.volume=Preferences.GetFloat("fxVolume",1f);
		popups.audio.Play();
		TW.MoveMarkerInverseNoActivate(popups,true).NoTimeScale().Dur(0.2f);
	}

	public UICheckbox GetPowerA(){
		return powerA;
	}

	/// <summary>
	/// Each stat is shown as base plus bonus, e.g. armor 5 and additionalArmor 2 give "5+2", and
	/// the growth row adds the cap, e.g. "1.5+0 max. :20".
	/// </summary>
	public void UpdateSelected(Base abase){
		selectedName.text=Localization.instance.Get(abase.buildingName);
		selectedBase.GetComponent<MeshRenderer>().sharedMaterial.SetTexture("_MainTex",abase.icon);
		selectedAttackTitle.text=Localization.instance.Get("Attack");
		selectedArmorTitle.text=Localization.instance.Get("Armor");
		selectedRateTitle.text=Localization.instance.Get("Growth");
		
		selectedArmor.text=abase.armor.ToString()+"+"+abase.additionalArmor.ToString();
		selectedAttack.text=abase.difficulty.attack.ToString()+"+"+abase.additionalAttack.ToString();
		selectedRate.text=abase.difficulty.growPerSecond.ToString()+"+"+abase.additionalGrow.ToString()+" max. :"+abase.maxCount;
	}

	/// <summary>
	/// Reuses the base info labels: the attack row shows remaining uses, e.g. MaxUse 3 and
	/// usedTimes 1 give "2", and the growth row is cleared.
	/// </summary>
	public void UpdateMagic(Magic magic){
		selectedName.text=Localization.instance.Get("Wizard");
		selectedBase.GetComponent<MeshRenderer>().sharedMaterial.SetTexture("_MainTex",magic.icon);
		selectedAttackTitle.text=Localization.instance.Get("Attacks_Left");
		selectedArmorTitle.text=Localization.instance.Get("Used_Attacks");
		selectedRateTitle.text=string.Empty;

		selectedAttack.text=(magic.MaxUse-magic.usedTimes).ToString();
		selectedArmor.text=magic.usedTimes.ToString();
		selectedRate.text=string.Empty;
	}

	/// <summary>
	/// Tweens the slider from 0 to 1 over timer seconds, then sets isMagicAvailable on the HUD
	/// returned by PlayerController.GetHud().
	/// </summary>
	public void CicleMana(float timer){
		TW.ValueTo(manaBar,0,1,new ValueTween((GameObject target,float value)=>{
			manaInd.sliderValue=value;
		})).Dur(timer).OnEnd(new EmptyFinishAction(()=>{
			PlayerController.GetHud().isMagicAvailable=true;
		}));
	}

	public void DisableManaBar(){
		manaBar.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// data[0] is cast to Base or Magic without a check, so the notifier must pass that type first.
	/// Labels are updated even when ShowInfo refused to open during a dialog. Events not listed are
	/// ignored.
	/// </summary>
	public void OnEvent(EventsEnum aEvent, params object[] data){
		switch(aEvent){
		case EventsEnum.BASE_SELECTED:
			ShowInfo();
			Base abase=(Base)data[0];
			UpdateSelected(abase);	
			break;
		case EventsEnum.MAGIC_SELECTED:
			ShowInfo();
			Magic magic=(Magic)data[0];
			UpdateMagic(magic);	
			break;
		case EventsEnum.GAME_STARTED:
			if(isMagicAvailable)
				manaBar.SetActiveRecursively(true);
		return;
		case EventsEnum.BASE_DESELECTED:
		case EventsEnum.MAGIC_DESELECTED:
			HideInfo();
			break;
		}
	}

	private bool waitingForTap;
	private bool canSkip;
	private bool wasShowing;
	/// <summary>
	/// wasShowing must be read before HideInfo clears isShowinInfo. Without tap-to-continue, time
	/// is frozen and only the close button ends the dialog; in tap mode time keeps running.
	/// WaitForTap starts once the 0.4 second slide-in ends.
	/// </summary>
	public void ShowDialog(string title,string content,bool showTapToContinue,int id=-1,bool canSkip=false){
		wasShowing=isShowinInfo;
		this.canSkip=canSkip;
		PlayerController.ToggleEnable(false);
		HideInfo();
		HideMenu();
		TW.MoveMarker(dialogParent,true).Dur(0.4f).NoTimeScale().OnEnd(new EmptyFinishAction(()=>{
			WaitForTap();
		}));
		dialogClose.SetActiveRecursively(false);
		tapToSkip.gameObject.SetActiveRecursively(canSkip);
		if(!showTapToContinue){
			Time.timeScale=0;
			dialogClose.SetActiveRecursively(true);
		}
		isShowingDialog=true;
		waitingForTap=showTapToContinue;
		currentDialog=id;
		dialogTitle.text=Localization.instance.Get(title);
		dialogText.text=Localization.instance.Get(content);
		tapToContinue.active=showTapToContinue;
	}

	/// <summary>
	/// The level number is taken from the scene name after its first five characters, e.g.
	/// "Level12" gives Substring(5, 2) = "12", i.e. 12; a non-numeric remainder makes int.Parse
	/// throw.
	/// </summary>
	public void ShowVersus(){
		string name=Application.loadedLevelName;
		int level= int.Parse(name.Substring(5,name.Length-5));

		UISprite sp=newUIInstance.transform.FindChild("Camera/Anchor/Veil/Sprite").GetComponent<UISprite>();
		UILabel vs=newUIInstance.transform.FindChild("Camera/Anchor/Veil/Versus").GetComponent<UILabel>();

		// Levels from 21 up match neither branch and keep whatever sprite and text the prefab
		// already has.
		if(level < 11){
			sp.spriteName="greek_vs_egyptian";
			vs.text=Localization.instance.Get("Greeks_Egyptians");
		}else if(level>=11 && level <= 20){
			sp.spriteName="vikings_vs_normans";
			vs.text=Localization.instance.Get("Vikings_Normans");
		}

		isShowingDialog=true;
		PlayerController.GetInstance().isPlaying=false;
		StopMusic();
		HideMenu();
		GlobalEffects.PlayClip(popFX);
		veil.transform.parent.gameObject.active=true;
		veil.SetActiveRecursively(true);
		PlayerController.ToggleEnable(false);
		
		// Multiplayer shows the localized waiting text and the opponent alias; single player
		// starts the countdown label at "3".
		UILabel versusCount=FindUIText("Camera/Anchor/Veil/WaitingLabel");
		if(PlayerController.GetInstance().isMultiplayer){
			versusCount.text=Localization.instance.Get("Waiting");
			SetOpponent(MultiplayerListener.otherPlayerAlias);
		}
		else{
			versusCount.text="3";
			SetOpponent(null);
		}
	}

	/// <summary>
	/// If the label still shows the waiting text it is reset to "3" first, so the first call after
	/// waiting shows "2", e.g. "3" becomes "2", then "1".
	/// </summary>
	public void DecVersusCount(){
		GlobalEffects.PlayClip(popFX);
		UILabel versusCount=FindUIText("Camera/Anchor/Veil/WaitingLabel");
		int finalCount=2;

		if(versusCount.text==Localization.instance.Get("Waiting"))
			versusCount.text="3";

		finalCount=int.Parse(versusCount.text)-1;
		versusCount.text=finalCount.ToString();
	}

	/// <summary>
	/// Player input and music are restored only when menu is set. The GAME_STARTED notification
	/// also reaches this class's OnEvent, which shows the mana bar if magic is available.
	/// </summary>
	public void HideVersus(){
		isShowingDialog=false;
		veil.SetActiveRecursively(false);
		if(menu!=null){
			PlayerController.ToggleEnable(true);
			PlayMusic();
		}
		ShowMenu();
		PlayerController.GetInstance().isPlaying=true;

		EventManager.Notify(EventsEnum.GAME_STARTED,null);
	}

	/// <summary>
	/// Null clears the label; otherwise it reads the localized prefix, a space, then the alias.
	/// </summary>
	public void SetOpponent(string oponnent){
		UILabel vsLabel=FindUIText("Camera/Anchor/Veil/Connected");
		if(oponnent==null){
			vsLabel.text=string.Empty;
			return;
		}

		vsLabel.text=Localization.instance.Get("Connected_To")+" "+oponnent;
	}
	
	private void WaitForTap(){
		if(waitingForTap)
			StartCoroutine(COWaitForTap());
		else
			StartCoroutine(WaitForClose());
	}
	
	/// <summary>
	/// Polls once per frame; a Fire1 press counts only if UICamera.lastHit is the close button, so
	/// taps elsewhere are ignored. timeScale is restored before WaitForSeconds, which counts scaled
	/// time and would never finish at 0.
	/// </summary>
	private IEnumerator WaitForClose(){
		bool w=false;
		PlayerController.ToggleEnable(false);
		while(!w){
			if(Input.GetButtonDown("Fire1")){
				if(UICamera.lastHit.collider!=null){
					w=UICamera.lastHit.collider.gameObject==dialogClose;
				}else
					w=false;
			}
			yield return 0;
		}
		if(Time.timeScale==0)Time.timeScale=1;
		yield return new WaitForSeconds(0.2f);
		WaitFinished();
	}
	
	/// <summary>
	/// Any Fire1 press ends the wait, wherever it lands.
	/// </summary>
	private IEnumerator COWaitForTap(){
		PlayerController.ToggleEnable(false);
		while(!Input.GetButtonDown("Fire1")){
			yield return 0;
		}
		if(Time.timeScale==0)Time.timeScale=1;
		yield return new WaitForSeconds(0.2f);
		WaitFinished();
	}
	
	/// <summary>
	/// A skip is reported only in tap mode with skipping allowed and the last hit on the skip
	/// label; every other close sends DIALOG_DISMISS with currentDialog.
	/// </summary>
	private void WaitFinished(){
		ShowMenu();
		isShowingDialog=false;
		if(wasShowing)
			ShowInfo();
		dialogParent.SetActiveRecursively(false);
		PlayerController.ToggleEnable(true);
		if(waitingForTap && canSkip && UICamera.lastHit.collider!=null && UICamera.lastHit.collider.gameObject==tapToSkip){
			EventManager.Notify(EventsEnum.DIALOG_SKIPPED,currentDialog);		
			return;
		}
			EventManager.Notify(EventsEnum.DIALOG_DISMISS,currentDialog);		
	}	

	/// <summary>
	/// E.g. 250 coins show as "$250".
	/// </summary>
	public void UpdateCoins(){
			coinCount.text="$"+PlayerController.Coins.ToString();
	}

	public void GameWon(){
		EnemyController.ToggleEnable(false);
		endTime=DateTime.Now;
		gameWin=true;
		StartCoroutine(WaitForFinish());
	}

	public void GameLoss(){
		EnemyController.ToggleEnable(false);
		endTime=DateTime.Now;
		gameWin=false;
		StartCoroutine(WaitForFinish());
	}

	/// <summary>
	/// Only single-player wins report the end-game achievement and save the scene as the last
	/// level, and only for scenes whose name starts with "Level". The end handler is enabled after
	/// one second of scaled time.
	/// </summary>
	private IEnumerator WaitForFinish(){
		if(PlayerController.GetHud().gameWin && !PlayerController.GetInstance().isMultiplayer){
			if(EndGameHandler.GetInstance().showAchievement){
				Achievements.ReportAchievement(EndGameHandler.GetInstance().achievementCode,100);
			}
			if(Application.loadedLevelName.StartsWith("Level")){
				Preferences.SetLastLevel(Application.loadedLevelName);
			}
		}

		HideMenu();
		StopMusic();
		yield return new WaitForSeconds(1);
		EndGameHandler.DoEnable();
	}

	public void ShowLoading(){
		isLoading=true;
		loading=newUIInstance.transform.Find("Camera/Anchor/Loading").gameObject;
		loading.SetActiveRecursively(true);
	}

	/// <summary>
	/// Fills the panel from the EndGameHandler singleton, then freezes time until the close button
	/// is released.
	/// </summary>
	public void ShowNewUnit(){
		isShowingDialog=true;
		PlayerController.ToggleEnable(false);
		EndGameHandler eg=EndGameHandler.GetInstance();

		UILabel unitName=FindUIText("Camera/Anchor/NewUnitPanel/UnitName");
		UILabel producedOn=FindUIText("Camera/Anchor/NewUnitPanel/ProducedOn");
		UILabel reqs=FindUIText("Camera/Anchor/NewUnitPanel/Reqs");
		UILabel costs=FindUIText("Camera/Anchor/NewUnitPanel/Costs");
		UILabel efficient=FindUIText("Camera/Anchor/NewUnitPanel/Efficient");

		unitName.text=eg.unitName;
		producedOn.text=Localization.instance.Get("Produced_On")+" "+eg.producedOn;
		reqs.text=Localization.instance.Get("Requires")+" "+eg.reqs;
		efficient.text=Localization.instance.Get("Use_Against")+" "+eg.efficient;
		costs.text=Localization.instance.Get("Costs ")+" "+eg.costs;

		newUIInstance.transform.FindChild("Camera/Anchor/NewUnitPanel/Icon").gameObject.renderer.sharedMaterial.SetTexture("_MainTex",eg.unitPic);

		newUnit.SetActiveRecursively(true);
		Time.timeScale=0;
		StartCoroutine(CO_WaitForTap(eg));
	}

	/// <summary>
	/// Waits one frame before polling, uses button release rather than press, and re-disables
	/// player input each frame. timeScale is set to 1 before the 0.5 second scaled wait, then
	/// NEWUNIT_DISMISS is sent and input re-enabled.
	/// </summary>
	private IEnumerator CO_WaitForTap(EndGameHandler eg){
		bool t=false;
		yield return 0;
		GameObject nuClose=newUIInstance.transform.FindChild("Camera/Anchor/NewUnitPanel/Close").gameObject;
		while(!t){
			PlayerController.ToggleEnable(false);
			if(Input.GetButtonUp("Fire1")){
				if(UICamera.lastHit.collider!=null){
					t=UICamera.lastHit.collider.gameObject==nuClose;
				} else
					t=false;
			}
			yield return 0;
		}
		isShowingDialog=false;
		newUIInstance.transform.FindChild("Camera/Anchor/NewUnitPanel").gameObject.SetActiveRecursively(false);
		Time.timeScale=1;
		yield return new WaitForSeconds(0.5f);
		EventManager.Notify(EventsEnum.NEWUNIT_DISMISS,null);
		PlayerController.ToggleEnable(true);
	}

	public void PlayMusic(){
			musicObj.audio.volume=Preferences.GetFloat("musicVolume",1f);
		musicObj.audio.Play();
	}

	/// <summary>
	/// Fades the current music out and then starts it again at the preferred volume.
	/// </summary>
	public void StopAndPlayMusic(){
		StartCoroutine(Fade(true));
	}

	/// <summary>
	/// Replaces the music source's clip, so later PlayMusic calls play this clip.
	/// </summary>
	public void PlayRelator(AudioClip clip){
		musicObj.audio.clip=clip;
			musicObj.audio.volume=Preferences.GetFloat("musicVolume",1f);
			musicObj.audio.Play();
	}

	public void StopMusic(){
		StartCoroutine(Fade());
	}

	/// <summary>
	/// Lowers volume by 0.2 every 0.1 seconds, e.g. from 1.0 it reaches 0 after five steps, about
	/// half a second. AudioSource clamps volume at 0, which ends the loop. The waits use scaled
	/// time, so the fade stalls while Time.timeScale is 0.
	/// </summary>
	private IEnumerator Fade(bool play=false){
		while(musicObj.audio.volume>0){
			yield return new WaitForSeconds(0.1f);
			musicObj.audio.volume-=0.2f;
		}
		
		musicObj.audio.Pause();
		yield return 0;
		musicObj.audio.volume=0;
		musicObj.audio.Stop();
		if(play)
			PlayMusic();
	}

	public void ApplyAudioSettings(){
		musicObj.audio.volume=Preferences.GetFloat("musicVolume",1f);
	}


	private void OnApplicationPause(){
	}
	}
