using UnityEngine;
using System.Collections;

/// <summary>
/// The level's player: taps (coins, selection, attacks), the command pop-up, camera drag, growth,
/// the round's figures and the game-end check. One per level.
/// </summary>
public class PlayerController : MonoBehaviour, EventListener
{
	public bool isMultiplayer;
	[HideInInspector]
	public bool isPlaying;
	[HideInInspector]
	public bool canGrow = true;
	[HideInInspector]
	public bool canUpdatePopUp = true;

	/// <summary>
	/// Box the camera pans within; materials looked up by name (civilization + tag + suffix).
	/// </summary>
	public GameObject cameraLimit;
	public Material[] materials;

	/// <summary>
	/// Whether the game-end check ends the round itself; off where the level's script decides.
	/// </summary>
	public bool endOnWin = true;
	public bool endOnLoss = true;

	public float dragSpeed = 0.05f;
	public float dragThreshold = 10f;

	public static int Coins;
	public static int unitsCount;
	public static int enemiesCount;
	public static int playerAttacks;
	public static int enemyAttacks;

	static PlayerController instance;
	static HUD hud;
	MoveHandler mover;
	bool checking;
	bool pressed;
	bool dragged;
	Vector3 downPos;
	Vector3 lastPos;

	// Difficulty is read here so every building's Start already sees it.
	void Awake ()
	{
		instance = this;
		DifficultyManager.ReadDifficulty ();
		CleanUp ();
		EnemyController.defeated = false;
		EventManager.RegisterListener (this);
	}

	void Start ()
	{
		mover = new MoveHandler (Camera.main.transform, cameraLimit);
		StartCoroutine (WaitForLevel ());
	}

	// Every object of the level has had its Start by the next frame.
	IEnumerator WaitForLevel ()
	{
		yield return 0;
		EventManager.Notify (EventsEnum.LEVEL_LOADED, null);
	}

	public static PlayerController GetInstance ()
	{
		return instance;
	}

	public static HUD GetHud ()
	{
		if (hud == null && Camera.main != null)
			hud = Camera.main.GetComponent<HUD> ();
		return hud;
	}

	public void OnEvent (EventsEnum aEvent, params object[] data)
	{
		if (aEvent == EventsEnum.GAME_STARTED) {
			EnsureIsPLaying ();
			StartCheckingGameEnd ();
		}
	}

	public void EnsureIsPLaying ()
	{
		isPlaying = true;
	}

	public static void ToggleEnable (bool enable)
	{
		if (instance == null)
			return;
		instance.enabled = enable;
		instance.pressed = false;
	}

	void Update ()
	{
		if (!isPlaying) {
			pressed = false;
			return;
		}
		if (canGrow)
			BaseManager.Grow ();

		Vector3 p = Input.mousePosition;
		if (Input.GetButtonDown ("Fire1")) {
			// Presses on the HUD belong to the UI.
			pressed = !OverUI (p);
			dragged = false;
			downPos = lastPos = p;
		} else if (pressed && Input.GetButton ("Fire1")) {
			if (!dragged && (p - downPos).magnitude > dragThreshold)
				dragged = true;
			if (dragged)
				mover.Translate ((lastPos.x - p.x) * dragSpeed, (lastPos.y - p.y) * dragSpeed);
			lastPos = p;
		}
		if (pressed && Input.GetButtonUp ("Fire1")) {
			pressed = false;
			if (!dragged)
				Tap (p);
		}
	}

	// Whether the pointer is over a collider of the HUD's own UI.
	bool OverUI (Vector3 p)
	{
		HUD h = GetHud ();
		Camera cam = h == null || h.newUICamera == null ? null : h.newUICamera.camera;
		RaycastHit hit;
		if (cam == null || !Physics.Raycast (cam.ScreenPointToRay (p), out hit, Mathf.Infinity, cam.cullingMask))
			return false;
		for (Transform t = hit.collider.transform; t != null; t = t.parent) {
			if (t.gameObject == h.newUIInstance)
				return true;
		}
		return false;
	}

	void Tap (Vector3 p)
	{
		Camera cam = Camera.main;
		RaycastHit hit;
		Foundation f = null;
		if (Physics.Raycast (cam.ScreenPointToRay (p), out hit, Mathf.Infinity, cam.cullingMask)) {
			for (Transform t = hit.collider.transform; t != null && f == null; t = t.parent) {
				if (t.GetComponent<CoinLife> () != null) {
					CollectCoin (t.gameObject);
					return;
				}
				f = t.GetComponent<Foundation> ();
			}
		}
		Foundation selected = BaseManager.selected;
		if (selected == null) {
			if (f != null && f.enabled && f.tag == "Player" && (f is Base || f is Magic))
				Select (f);
		} else if (f == null || f == selected) {
			Deselect (true);
		} else {
			Remember (selected);
			// The altar casts only when magic is ready and 2 coins are there; units only go to
			// buildings they can reach.
			if (selected is Magic ? GetHud ().isMagicAvailable && Coins >= 2 : f is AttackableBase)
				selected.Attack (false, f);
			Deselect (false);
		}
	}

	void CollectCoin (GameObject coin)
	{
		Coins++;
		EventManager.Notify (EventsEnum.COIN_CONSUMED, coin);
		GetHud ().UpdateCoins ();
		Destroy (coin);
		CheckForTank (BaseManager.selected);
	}

	/// <summary>
	/// Selects the building and points the pop-up's commands at it, its current one ticked.
	/// </summary>
	void Select (Foundation f)
	{
		HUD h = GetHud ();
		BaseManager.Select (f);
		GameObject panel = f is Magic ? h.magicPopups : h.popups;
		if (f is Base) {
			h.halfTroops.functionName = "OnCmd_HalfAttack";
			h.horse.functionName = "OnCmd_TankAttack";
			h.hero.functionName = "OnCmd_HeroAttack";
			Transform tq = h.popups.transform.FindChild ("34Checkbox");
			if (tq != null)
				tq.GetComponent<UICheckbox> ().functionName = "OnCmd_34Attack";
			UIButtonMessage up = h.upgrade.GetComponent<UIButtonMessage> ();
			if (up != null)
				up.functionName = "OnCmd_Upgrade";
		}
		UICheckbox[] boxes = panel.GetComponentsInChildren<UICheckbox> (true);
		// The altar's powers are named after their commands (PowerA sends OnCmd_PowerA).
		foreach (UICheckbox c in boxes) {
			c.eventReceiver = f.gameObject;
			if (f is Magic)
				c.functionName = "OnCmd_" + c.name;
		}
		foreach (UIButtonMessage b in panel.GetComponentsInChildren<UIButtonMessage> (true))
			b.target = f.gameObject;
		if (f.selectedMenu != null && System.Array.IndexOf (boxes, f.selectedMenu) >= 0)
			f.selectedMenu.isChecked = true;
		if (f is Magic) {
			h.ShowMagicPopUps ();
		} else {
			h.ShowPopUps ();
			CheckForTank (f);
		}
	}

	// Keeps the ticked command as the building's own for its next selection.
	void Remember (Foundation f)
	{
		GameObject panel = f is Magic ? GetHud ().magicPopups : GetHud ().popups;
		foreach (UICheckbox c in panel.GetComponentsInChildren<UICheckbox> (true)) {
			if (c.isChecked)
				f.selectedMenu = c;
		}
	}

	void Deselect (bool remember)
	{
		Foundation f = BaseManager.selected;
		if (remember)
			Remember (f);
		if (f is Magic)
			GetHud ().HideMagicPopUps ();
		else
			GetHud ().HidePopUps ();
		BaseManager.Deselect (f);
	}

	/// <summary>
	/// Shows the tank and hero choices for the selected building while its special flag is up and
	/// it can send them; a hero also needs a coin.
	/// </summary>
	public static void CheckForTank (Foundation f)
	{
		if (instance == null || !instance.canUpdatePopUp || f == null || !BaseManager.IsSelected (f))
			return;
		AttackableBase b = f as AttackableBase;
		if (b == null)
			return;
		bool ready = b.hero_flag != null && b.hero_flag.active;
		GetHud ().horse.gameObject.SetActiveRecursively (ready && b.canSendTank);
		GetHud ().hero.gameObject.SetActiveRecursively (ready && b.canSendHero && Coins >= 1);
	}

	public static Material GetMaterial (string name)
	{
		foreach (Material m in instance.materials) {
			if (m != null && m.name == name)
				return m;
		}
		return null;
	}

	public static void CleanUp ()
	{
		Coins = 0;
		unitsCount = 0;
		enemiesCount = 0;
		playerAttacks = 0;
		enemyAttacks = 0;
	}

	/// <summary>
	/// Empties the static registries before another level and stops the AI's and the end check's
	/// timers.
	/// </summary>
	public static void Restarting ()
	{
		BaseManager.Restarting ();
		EventManager.Restarting ();
		TipManager.Restarting ();
		SpawnManager.Restarting ();
		EnemyController.Restarting ();
		if (instance != null)
			instance.CancelInvoke ("CheckGameEnd");
	}

	public static void StartCheckingGameEnd ()
	{
		if (instance == null || instance.checking)
			return;
		instance.checking = true;
		instance.InvokeRepeating ("CheckGameEnd", 1f, 1f);
	}

	void CheckGameEnd ()
	{
		bool enemy = false, player = false;
		foreach (AttackableBase b in BaseManager.bases) {
			if (b == null)
				continue;
			enemy |= b.tag == "Enemy";
			player |= b.tag == "Player";
		}
		if (BaseManager.bases.Count == 0 || (enemy && player))
			return;
		CancelInvoke ("CheckGameEnd");
		if (!enemy) {
			EnemyController.defeated = true;
			EventManager.Notify (EventsEnum.GAME_WON, null);
			if (endOnWin)
				GameWon ();
		} else {
			EventManager.Notify (EventsEnum.GAME_LOST, null);
			if (endOnLoss)
				GameLost ();
		}
	}

	public static void GameWon ()
	{
		GetHud ().GameWon ();
	}

	public static void GameLost ()
	{
		GetHud ().GameLoss ();
	}
}
