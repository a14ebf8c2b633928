/*
 * Runs one base on the map: it grows troops, upgrades in two stages, launches units and changes
 * owner when its count is beaten down. Start registers it with BaseManager, caches its children,
 * sinks upgrade meshes not yet built, stores up to four exit points and rewrites Count so the
 * label and flags refresh. Attack removes troops and starts SpawnShips, which spawns units at the
 * exit points one at a time, registers them with SpawnManager, draws the first unit's path and
 * then passes the group to SpawnAngel. The OnCmd_ handlers set attackPercentage, and Affect
 * applies incoming troops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Base : AttackableBase
{
    public AudioClip upgradeSound;
    
    public GameObject particleSpawn;
    
    [HideInInspector]
    public float lastUpdate;
    
    public float attackEmitDelay = .1f;

    GameObject upgradeA;
    GameObject upgradeB;
    
    float upgradeYposA;
    float upgradeYposB;
    
    Vector3[] points;
    

	// Use this for initialization
    public override void Start ()
    {
        base.Start ();
        // Unity gives instantiated copies a "(Clone)" name suffix; Affect compares the attacker
        // name against this value.
        if (allowedAttacker != null && allowedAttacker != string.Empty)
            allowedAttacker = allowedAttacker + "(Clone)";
        BaseManager.Register (this);
        selectedMenu = PlayerController.GetHud ().halfTroops;
        attackPercentage = 0.5f;
        build = transform.FindChild ("Build").gameObject;
        ProcessColors ();
        selectionPlane = transform.FindChild ("Selection").gameObject;
        selectionLines = transform.FindChild ("SelectionLines").GetComponent<ParticleEmitter> ();
        selectionPlane.active = false;
        selectionLines.emit = false;
        
        counter = transform.FindChild ("Flag/Counter").GetComponent<TextMesh> ();
        counter.text = count.ToString ();

        upgradeA = transform.Find ("UpgradeA").gameObject;
        upgradeYposA = upgradeA.transform.position.y;
        // The mesh is lowered by three half-heights, one and a half times its height, below the Y
        // stored in upgradeYposA, and AnimateUpgrade later moves it back up to that Y.
        float bdiff = upgradeA.renderer.bounds.extents.y*3;
        
        if (!isUpgradeA) {
            Vector3 v = upgradeA.transform.position;
            v.y -= bdiff;
            upgradeA.transform.position = v;
            upgradeA.active = false;
        }

        if (!isUpgradeB) {
            // This local shadows the upgradeB field, hence the this. prefixes below; the field and
            // upgradeYposB stay unset when upgrade B is already built at start.
            Transform upgradeB = transform.Find ("UpgradeB");
            if (upgradeB != null) {
                this.upgradeB = upgradeB.gameObject;
                upgradeYposB = this.upgradeB.transform.position.y;
                
                Vector3 v = upgradeB.position;
                bdiff = this.upgradeB.renderer.bounds.extents.y * 3;
                v.y -= bdiff;
                upgradeB.position = v;
                this.upgradeB.active = false;
            }
        }
        
        points = new Vector3[4];
        // ExitPoint1 to ExitPoint4 fill slots 0 to 3; a missing child leaves Vector3.zero in its
        // slot, and SpawnShips cycles units through all four slots with i%4.
        for (int i = 1; i<5; i++) {
            Transform point = transform.FindChild ("ExitPoint"+i);
            if(point != null)
                points [i - 1] = point.position;
        }
        // Self-assignment runs the setter to clamp the count, format the label and update the hero
        // flag.
        Count = Count;
    }

    #region implemented abstract members of Foundation
    public override void Attack (bool isEnemy, Foundation target)
    {
        // A blocked base returns without counting the attempt; the attack counters below are
        // incremented before attackEvent can refuse the attack.
        if (isBlocked) {
            return;
        }
        if (isEnemy) {
            PlayerController.enemyAttacks++;
        }else{
            PlayerController.playerAttacks++;
        }
        base.Attack (isEnemy, target);

        
        if ((attackEvent != null) && !attackEvent.CanAttack(this,target)) {
            return;
        }
        // Truncated, so a base with 1 troop at half sends nothing and keeps its troops. The tank
        // and hero markers (1.0 and 2.0) send every troop.
        int countToAttack = (int)(count * Mathf.Min(attackPercentage, 1f));
        // Example: 30 troops at 0.75 sends 22 and keeps 8.
        if (countToAttack <= 0) {
            return;
        }
        Count -= countToAttack;

        // SpawnShips runs synchronously up to its first yield, so its tank and hero checks still
        // see the marker value used here.
        StartCoroutine (SpawnShips (isEnemy, transform.position, target, countToAttack));
    }
    IEnumerator SpawnShips (bool isEnemy, Vector3 source, Foundation target, int count)
    {
        Vector3 vTarget = target.GetEnterPoint ().position;
        
        Instantiate (particleSpawn, points [0], Quaternion.identity);
        
        List<Transform> ships = new List<Transform> ();
        string buildN = buildingName;
        float power = difficulty.attack + additionalAttack;
        // These totals grow by the troop count, before a tank or hero collapses the troops into
        // one unit.
        if (isEnemy) {
            PlayerController.enemiesCount+= count;
        }else{
            PlayerController.unitsCount+= count;
        }
        // Example: 30 troops sent as a tank become one Tank of power 35; sent as a hero, one Hero
        // of power 12 that costs the player one coin. Either way the base returns to half attacks
        // and the HUD's half-troops menu.
        if(attackPercentage == 1.0f)
        {
            buildN = "Tank";
            power = count + 5;
            count = 1;
            attackPercentage = 0.5f;
            selectedMenu = PlayerController.GetHud().halfTroops;
        }
        else if(attackPercentage == 2.0f)
        {
            buildN = "Hero";
            power = count * 0.4f;
            if(!isEnemy) {
                PlayerController.Coins--;
                PlayerController.GetHud().UpdateCoins();
            }
            count = 1;
            attackPercentage = 0.5f;
            selectedMenu = PlayerController.GetHud().halfTroops;
        }
        PlayerUnits pref = UnitBuilding.GetUnitPrefab (isEnemy, buildN);

        if (target.tag == tag) {
            Play (pref.reinforceSound);
        } else {
            Play (pref.attackSound);
        }

        
        VectorLine myLine = null;
        float sd = .6f;
        for (int i = 0; i<count; i++) {
            // When canAttack is false the loop still waits between iterations but spawns nothing.
            if (canAttack) {
                GameObject ship = (GameObject)Instantiate (pref.unitPrefab, points [(i%4)], Quaternion.identity);
                
                ship.transform.LookAt (vTarget);
                ships.Add (ship.transform);

                HitAndGo hNg = ship.GetComponent <HitAndGo> ();
                hNg.startTime = Time.time;
                hNg.target = target.gameObject;
                hNg.isEnemy = isEnemy;
                hNg.civilization = civilizationName;
                if (isEnemy) {
                    SpawnManager.RegisterEnemy (hNg);
                }else{
                    SpawnManager.RegisterPlayer (hNg);
                }
                hNg.power = power;
                sd = hNg.stoppingDistance;
                NavMeshAgent agent = ship.GetComponent <NavMeshAgent> ();
                
                agent.destination = vTarget;
                // Only the first unit waits for its path, plus one extra frame; its path corners,
                // lifted 0.2 above the ground, become the drawn line when ShowPath is on. Later
                // units are spawned without waiting.
                if (i == 0) {
                    while (agent.pathPending) {
                        yield return 0;
                    }

                    yield return 0;
                    if (agent == null)
                        break;
                    
                    NavMeshPath p = agent.path;
                    Vector3[] pos = new Vector3[p.corners.Length];
                    for (int j = 0; j<p.corners.Length; j++) {
                        pos [j] = p.corners [j];
                        pos [j].y += 0.2f;
                    }
                    
                    if (DifficultyManager.ShowPath) {
                        Material mat = isEnemy ? UnitBuilding.GetEnemyPathMaterial () : UnitBuilding.GetPlayerPathMaterial ();
                        myLine = new VectorLine (string.Empty, pos, mat, 15f, LineType.Continuous);
                        Vector.SetTextureScale (myLine, 1);
                        Vector.DrawLine3D (myLine);
                    }
                }
            }
            // Units leave attackEmitDelay apart: 22 units at 0.1 s take about 2.2 s to spawn.
            yield return new WaitForSeconds (attackEmitDelay);
        }
        
        // sd holds the stopping distance of the last spawned unit, or 0.6 if none spawned.
        new SpawnAngel (ships, target, myLine, sd);
    }
    
    void OnCmd_TankAttack ()
    {
        attackPercentage = 1.0f;
    }
    void OnCmd_34Attack ()
    {
        attackPercentage = 0.75f;
    }
    void OnCmd_HalfAttack ()
    {
        attackPercentage = 0.5f;
    }
    void OnCmd_HeroAttack ()
    {
        attackPercentage = 2.0f;
    }
    void OnCmd_Upgrade ()
    {
        // The base needs at least 5 troops and 5 coins; Upgrade itself does not recheck them.
        if (count - 5 < 0 || PlayerController.Coins < 5)
            return;

		Upgrade ();
        HUD hud = PlayerController.GetHud ();
        hud.UpdateSelected (this);
        hud.HidePopUps ();
        BaseManager.Deselect(this);
    }

    /// <summary>
    /// Costs 5 troops and 5 coins and raises armor, growth, attack and capacity; the first call
    /// builds upgrade A and later calls build upgrade B.
    /// </summary>
    public void Upgrade()
    {
        Count -= 5;
        additionalArmor += 10;
        additionalGrow += 0.5f;
        additionalAttack += 0.5f;
        maxCount+= 3;
        PlayerController.Coins -= 5;
        if (!isUpgradeA) {
            isUpgradeA = true;
            upgradeA.active = true;
            AnimateUpgrade (upgradeA, upgradeYposA);
        } else {
            isUpgradeB = true;
            upgradeB.active = true;
            AnimateUpgrade (upgradeB, upgradeYposB);
        }
        EventManager.Notify(EventsEnum.BASE_UPGRADED,new object[]{this});
        PlayerController.GetHud ().UpdateCoins ();
    }

    void AnimateUpgrade (GameObject target, float yPos)
    {
        Vector3 nPos = target.transform.position;
        nPos.y = yPos;
        iTween.MoveTo (target, nPos, 1f);
        
    }
    public override void Affect (string attacker, string attackerCivilization, float amount, string conqueror, int layer, bool win)
    {
        // Incoming troops are refused only when a required attacker is set, this attacker differs,
        // the conqueror is "Player" and this base is not Player-owned; other conquerors always
        // pass.
        if (allowedAttacker != string.Empty ) {
            if(attacker != allowedAttacker )
                if(conqueror=="Player")
                    if(conqueror != gameObject.tag){
                        return;
                    }
        }
        Count += amount;
        // The setter turns anything below 1 into 0, so this means the base has fallen. Example: 5
        // troops hit by an amount of -7 stores 0, the tag and enter point switch to the conqueror,
        // and the base restarts with 1 troop.
        if (count <= 0) {
            enterPoint.gameObject.layer = layer;
            enterPoint.tag = conqueror;
            tag = conqueror;
            
            // Recoloring happens after the tag change because ProcessColors reads the tag.
            AnimateFlag (!win);
            if (difficulty.growPerSecond == 0)
                difficulty.growPerSecond = 1;
            if (BaseManager.IsSelected (this)) {
                PlayerController.GetHud ().HidePopUps ();
                BaseManager.Deselect (this);
            }
            if (win) {
                EventManager.Notify (EventsEnum.BASE_WIN,new object[]{this});
                GlobalEffects.PlayBaseWon ();
            } else {
                EventManager.Notify (EventsEnum.BASE_LOSE,new object[]{this});
                if (BaseManager.IsSelected (this)) {
                    BaseManager.Deselect (this);
                }
                GlobalEffects.PlayBaseLost ();
            }
            Count = 1;
        }
    }
    #endregion

}
