/*
 * Shows the end-of-level results screen and stores the run's times and score. Start must run
 * before DoEnable: it stores the single instance and looks up the result labels and panels in the
 * HUD's UI instance. DoEnable is the entry point when a match ends. It freezes game time, disables
 * player control and calls Enable to compute the elapsed and best times. It then plays the win or
 * loss clip and calls ShowUI, which reads those times to fill the labels. The best time, per-level
 * score and lifetime coin total are saved through Preferences.
 */
using UnityEngine;
using System;

public class EndGameHandler : MonoBehaviour {
	public Texture unitPic;
	public string unitName;
	public string producedOn;
	public string reqs;
	public string efficient;
	public string costs;

	/// <summary>
	/// Target time in "mm:ss" form. ShowUI splits it on ':' and parses both parts, so "10:00" gives
	/// 10 minutes and 0 seconds.
	/// </summary>
	public string idealTime = "10:00";
	public bool showAchievement;
	public string achievementMessage;
	public string achievementCode;

	public AudioClip winClip;
	public AudioClip looseClip;

	public bool isSkirmish;

	[HideInInspector]
	public bool finished;
	private UILabel mainTitle;
	private UILabel timeLabel;
	private UILabel bestTimeLabel;
	private UILabel starTimeLabel;
	private UILabel scoreLabel;
	private UILabel timeScoreLabel;
	private UILabel unitsScoreLabel;
	private UILabel attacksScoreLabel;
	private UILabel unitsLabel;
	private UILabel enemiesLabel;
	private UILabel attacksEnemiesLabel;
	private UILabel attacksPlayerLabel;
	private UILabel achievementLabel;
	private UILabel nextButton;

	private GameObject achievementsPanel;
	private GameObject mainPanel;

	/// <summary>
	/// Elapsed play time of the finished match with paused time removed; set in Enable.
	/// </summary>
	private TimeSpan dif;
	/// <summary>
	/// Best recorded time for this level, which becomes the current run when that run is faster or
	/// equal.
	/// </summary>
	private TimeSpan best;

	static EndGameHandler instance;
	// Use this for initialization
	void Start () {
		instance = this;
	
		// Keeps the component inactive until the match ends; DoEnable reaches it statically
		// through the stored instance.
		enabled = false;

		GameObject hud = PlayerController.GetHud().newUIInstance;
		mainTitle = FindLabel(hud, "TitleLabel");
		timeLabel = FindLabel(hud , "TimeLabel");
		bestTimeLabel = FindLabel(hud , "BestTimeLabel");
		starTimeLabel = FindLabel(hud , "StarTimeLabel");
		scoreLabel = FindLabel(hud , "ScoreLabel");
		unitsLabel = FindLabel(hud , "UnitsLabel");
		enemiesLabel = FindLabel(hud , "EnemiesProduced");
		attacksEnemiesLabel = FindLabel(hud , "EnemAttackLabel");
		attacksPlayerLabel = FindLabel(hud , "PlayerAttackLabel");
		attacksScoreLabel = FindLabel(hud , "AttacksScoreLabel");
		timeScoreLabel = FindLabel(hud , "TimeScoreLabel");
		unitsScoreLabel = FindLabel(hud , "UnitsScoreLabel");
		achievementLabel = FindLabel(hud , "AchievementsPanel/AchieveLabel");
		nextButton = FindLabel(hud , "ButtonsPanel/NextLevelButton/Label");
		
		achievementsPanel = hud.transform.FindChild("Camera/Anchor/EndGamePanel/AchievementsPanel").gameObject;
		mainPanel = hud.transform.FindChild("Camera/Anchor/EndGamePanel").gameObject;
	}

	private UILabel FindLabel(GameObject o, string p){
		// Paths are relative to Camera/Anchor/EndGamePanel of the HUD instance, so p can include
		// sub-panels such as ButtonsPanel/NextLevelButton/Label.
		return o.transform.FindChild("Camera/Anchor/EndGamePanel/"+p).GetComponent<UILabel>();
	}

	private void Enable() {
		// Elapsed time is end minus start minus paused time; for example, 12:00 overall with 1:30
		// paused gives 10:30.
		dif = PlayerController.GetHud().endTime - PlayerController.GetHud().startTime;

		dif -= PlayerController.GetHud().pausedTime;
		// The key is per level. With no saved value the current time is the default, so the first
		// finish becomes the best.
		long bestTime = Preferences.GetLong(Application.loadedLevelName+"_best", dif.Ticks);
		if(bestTime < 0){
			bestTime = dif.Ticks;
		}
		best = TimeSpan.FromTicks(bestTime) ;
		// Equal or faster runs overwrite the stored best: with 9:00 stored, an 8:40 run saves
		// 8:40, while a 9:20 run keeps 9:00.
		if(best.Ticks >= dif.Ticks){
			Preferences.SetLong(Application.loadedLevelName+"_best", dif.Ticks);
			best = dif;
		}
	}



	public static void DoEnable(){
		instance.finished = true;
		// Stops scaled time so units and timers freeze behind the results screen.
		Time.timeScale = 0;
		PlayerController.ToggleEnable(false);
		// Must run before ShowUI, which displays dif and best.
		instance.Enable();
		AdMobPlugin.ShowBannerView();

		if (PlayerController.GetHud().gameWin) {
			instance.audio.clip = instance.winClip;
		}else{
			instance.audio.clip = instance.looseClip;
		}
		instance.audio.volume = Preferences.GetFloat("musicVolume", 1f);
		instance.audio.Play ();
		instance.ShowUI ();
	}

	public static EndGameHandler GetInstance(){
		return instance;
	}

	private void ShowUI(){
		PlayerController.GetHud().HideInfo();
		// Hide any pop up or info box
		PlayerController.GetHud().HidePopUps();
		PlayerController.GetHud().HideMagicPopUps();

		// Coins from this match are added to the lifetime total; 40 earned with 200 stored saves
		// 240.
		int coins = PlayerController.Coins;
		long total = Preferences.GetLong ("All_Coins", 0);
		Preferences.SetLong("All_Coins", coins + total);
		
		// Access different objects on freshly created UI
		GameObject hud = PlayerController.GetHud().newUIInstance;
		GameObject cam = hud.transform.FindChild("Camera").gameObject;
		cam.active = true;
		mainPanel.transform.parent.active = true;
		mainPanel.SetActiveRecursively (true);
		string mainMessage = Localization.instance.Get("Victory");
		bool win = PlayerController.GetHud ().gameWin;
		if(!win){
			mainMessage = Localization.instance.Get("Defeat");
		} 
		unitsLabel.text = PlayerController.unitsCount.ToString ();
		enemiesLabel.text = PlayerController.enemiesCount.ToString ();
		attacksEnemiesLabel.text = PlayerController.enemyAttacks.ToString ();
		attacksPlayerLabel.text = PlayerController.playerAttacks.ToString ();

		mainTitle.text = mainMessage;
		timeLabel.text = dif.Minutes.ToString("00") + ":" + dif.Seconds.ToString("00");
		bestTimeLabel.text = best.Minutes.ToString("00") + ":" + best.Seconds.ToString("00");
		starTimeLabel.text = idealTime;
		string[] ideals = idealTime.Split(":"[0]);
		int idealMinutes = int.Parse(ideals[0]);
		int idealSeconds = int.Parse(ideals[1]);

		TimeSpan ideal = new TimeSpan(0,idealMinutes, idealSeconds);
		// Each criterion is worth one point: finishing strictly under the ideal time, having more
		// units than the enemy, and attacking more often than the enemy. Against "10:00", a 9:59
		// run scores and a 10:00 run does not.
		int timeScore = dif.Ticks < ideal.Ticks ?1:0;
		int unitsScore = PlayerController.unitsCount > PlayerController.enemiesCount?1:0;
		int attacksScore = PlayerController.playerAttacks > PlayerController.enemyAttacks?1:0;
		if (win){

			attacksScoreLabel.text = attacksScore == 1? ":)" : ":(";
			unitsScoreLabel.text = unitsScore == 1? ":)" : ":(";
			timeScoreLabel.text = timeScore == 1? ":)" : ":(";
			int score = timeScore+unitsScore+attacksScore;
			// Only a win saves the per-level score; a loss leaves any earlier stored score
			// untouched.
			Preferences.SetLong(Application.loadedLevelName +"_score", score);
			switch(score){
			case 0:
			case 1:
				scoreLabel.text = ":):(:(";
				break;
			case 2:
				scoreLabel.text = ":):):(";
				break;
			case 3:
				scoreLabel.text = ":):):)";
				break;
			}
		}else{
			scoreLabel.text = ":(:(:(";
			attacksScoreLabel.text = ":(";
			unitsScoreLabel.text = ":(";
			timeScoreLabel.text = ":(";
		}

		// The achievement panel appears only on single-player wins where showAchievement is set;
		// every other case hides it.
		if(win && !PlayerController.GetInstance().isMultiplayer  && showAchievement){
			achievementsPanel.SetActiveRecursively(true);
			achievementLabel.text = achievementMessage;
		}
		else{
			achievementsPanel.SetActiveRecursively(false);
		}
		// On a loss, casual difficulty hides the whole next button. Other difficulties relabel it
		// to lower the difficulty. The multiplayer, skirmish and no-next-level checks below run
		// afterwards and can hide it regardless.
		if(!win){
			if(DifficultyManager.difficulty == DifficultyEnum.CASUAL){
				nextButton.transform.parent.gameObject.SetActiveRecursively(false);
			}else{
				nextButton.text = Localization.instance.Get("Lower_Diff");
			}
		}
		if(PlayerController.GetInstance().isMultiplayer){
			nextButton.transform.parent.gameObject.SetActiveRecursively(false);
		}

		// Skirmish never offers a next level, and a win hides the button when the HUD reports no
		// next level to play.
		if(isSkirmish || (win && !PlayerController.GetHud().playNextLevel)){
			nextButton.transform.parent.gameObject.SetActiveRecursively(false);
		}

	}

}
