using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turn-based battle. Each side's turn goes through turnTimer, then an active image timed by
/// combatTimer, then a result image timed by resultTimer. Player stats are written to PlayerPrefs
/// every frame.
/// </summary>
public class Combat00 : MonoBehaviour
{
    //Allows AI turn to start
    public bool enemyTurn = true;
    //initial turn
    public bool plyerTurn;
    //current enemy
    public int curEnemy;
    //current player
    public int curPlyer;
    //the current number of the enemy attack
    public int enemyAttackNum;
    //Main image object active
    public bool activeImage;
    //this is when an attacked has been selected and an image demonstrating the results of the attack will show up
    public bool resultAttk;
    //enemy affects
    public float[] enemyEffects;
    //player affects
    public float[] plyerEffects;
    //this is just the holder for the popup effects images
    public float effectImage;
    //effect popup images object
    public GameObject[] effectImages;
    //allplayeritems
    public PlyItems[] allPlyItem;
    //All player items
    //item00 results = full effects demonstration
    public Texture2D[] allPlyItemResults;
    //battleimage object
    public GameObject battleImageObj;
    //main battle image holder
    public RawImage battleImage;
    //enemy image holder
    public RawImage EnemySprite;
    //Stores Enemy Artwork
    public EnemyArt AllEnemyArt;
    //the enemy stats
    public EnemyStats AllEnemyStats;
    //all player attack combat phase images
    //the order of the images
    public Texture2D[] allPlyAttkCombatPhase;
    //holds all player attacks results
    public AttksPlyTurn allPlyAttksResults;
    //allenemy attk in one script object
    public AttkCombatPhase allEnemyAttks;
    //all enemy result attacks
    public AttkResultsPhase[] allEnemyResults;

    //this controls the timer for when players can start an attk
    public float turnTimer;
    //the actual numbers for the turn timer
    public float maxturnTimer;

    //this controls the timers for all attacks
    public float combatTimer;
    //the actual numbers for the combattimer class variable
    public float maxcombatTimer;

    //used for how long results stay up
    public float resultTimer;
    //actual numbers for the resultTimer class
    public float maxresultTimer;

    //Player Sprite Objects
    public RawImage plySprite;
    //all plyer ilde sprites
    public Texture2D[] allPlyerIdleSprites;
    //all player injured sprites
    public Texture2D[] allPlyerInjuredSprites;

    //player health variable maximum health
    public float plyermaxhealth;
    //used later as the actual curren health where as maxhealth remains the same
    public float curplayerHealth;

    //player current health same as curplayerhealth but the ints may be useful later for something
    public int cph;
    //player hp text object
    public Text plyHPText;

    //player max stamina, used for ensuring stamina does not overflow
    public float plyermaxStamina;
    //Player current stamina
    public float plyerStamina;
    //player stamina text object
    public Text plySTPText;

    //players maximum dc, this doesn't really change, maximum amount of damage constitute will absorb
    public float plyermaxDC;
    //player current dc
    public float plyDC;
    //player dc text object
    public Text plyDCText;

    //player attack 01's damage variable
    public float attk1dmg;
    //player attack 02's damage variable
    public float attk2dmg;

    //the enemies maximum health
    public float enemymaxhealth;
    //for current enemy health
    public float curenemyhealth;
    //text object
    public Text enemyHPText;

    //enemy maximum stamina
    public float enemymaxStamina;
    //Enemy current stamina
    internal float enemyStamina;

    //enemy maximum defense
    public float enemymaxDC;
    //Enemy Current defense
    internal float enemyDC;
    //have players been downed
    public bool playerDowned;
    //have enemies been downed
    public float enemyDowned;

    //this one determines what action has been cosen
    public bool choiceChosen;
    //player/enemy choice to dodge
    public bool dodge;
    //player/enemy choice to constitute
    public bool constitute;

    //this one is used to determine damage constitute variable
    public float damage;
    //ImageSelected, this allows me to pick only one image for the results of an attack
    public bool imageSelected;

    //Player Attacks Boolians
    //player choice to combat dodge or attack 1
    public bool attk1;
    //player choice to combat defend or atk 2
    public bool attk2;
    //player choice to flee
    public bool flee;

    //player choice to item 00
    public bool item00;
    //item00 helptext a display
    public Text item00_texta;
    //item00 help text b display
    public Text item00_textb;
    //the number of the item0 in the table
    public int item00_Num;
    //the iditem0 in the table
    public string item00_id;
    //this is how many item00's the player has
    public float item00_count;

    //player choice to use item 01
    public bool item01;
    //item01 helptext a display
    public Text item01_texta;
    //item01 help text b display
    public Text item01_textb;
    //the number of the item1 in the table
    public int item01_Num;
    //the iditem1 in the table
    public string item01_id;
    //this is how many item01's the player has
    public float item01_count;

    //player choice to use
    public bool item02;
    //item02 helptext a display
    public Text item02_texta;
    //item02 help text b display
    public Text item02_textb;
    //the number of the item0 in the table
    public float item02_Num;
    //the iditem3 in the table
    public string item02_id;
    //this is how many item02's the player has
    public float item02_count;

    /*
	 * rewards for winning the battle
	 * the losermsg is displayed when player loses
	 */

    //the names of all the variables that are awarded to player
    public string[] prefsName;
    //the value of the int array at whatever number is chosen
    public int[] prefsInt;
    //the float values at whatever number is chosen
    public float[] prefsFloat;
    //the values of the string prefs
    public string[] prefsString;

    //this holds the type of the reward
    //the first reward goes to number0 
    public int[] RewardsType;

    //this is where the different enemies lose and send the player to a new point
    public string[] defeatLvls;
    //which lvl should be loaded
    public int[] loadlvlvictory;
    //the dialog that appears after winning the battle
    public string[] victoryLvls;

    // Use this for initialization
    void Start()
    {
        // Stays hidden until a turn phase turns it on.
        battleImageObj.SetActive(false);
        // curEnemy indexes the enemy art, stats, result art and reward arrays, so all of them need
        // an entry for it. A missing key reads as 0.
        curEnemy = PlayerPrefs.GetInt("curEnemy");
        //set plystuff
        curplayerHealth = PlayerPrefs.GetFloat("curplayerHealth");
        plyerStamina = PlayerPrefs.GetFloat("curplyerstamina");
        plyDC = PlayerPrefs.GetFloat("curplyerdc");

        plyermaxhealth = PlayerPrefs.GetFloat("curplayermaxHealth");
        plyermaxStamina = PlayerPrefs.GetFloat("curplyermaxstamina");
        plyermaxDC = PlayerPrefs.GetFloat("curplyermaxdc");

        // Missing float keys read as 0, so without saved values the player starts this battle with
        // 0 damage and stats.
        attk1dmg = PlayerPrefs.GetFloat("attk01dmg");
        attk2dmg = PlayerPrefs.GetFloat("attk02dmg");

        // Item ids double as PlayerPrefs keys for the item counts.
        item00_count = PlayerPrefs.GetFloat(item00_id);
        item01_count = PlayerPrefs.GetFloat(item01_id);

        // texture[0] is the normal enemy art; texture[1] is switched in below once health falls to
        // half.
        EnemySprite.texture = AllEnemyArt.EnemyArtHolder[curEnemy].texture[0];
        //set enemystuff
        enemymaxhealth = AllEnemyStats.EnemyHolders[curEnemy].maxHealth;
        enemymaxStamina = AllEnemyStats.EnemyHolders[curEnemy].maxStamina;
        enemymaxDC = AllEnemyStats.EnemyHolders[curEnemy].maxDC;
        curenemyhealth = enemymaxhealth;
        enemyStamina = enemymaxStamina;
        enemyDC = enemymaxDC;
    }

    // Update is called once per frame
    void Update()
    {
        // Maximums are reread every frame, so changes to these keys during battle apply at once.
        plyermaxhealth = PlayerPrefs.GetFloat("curplayermaxHealth");
        plyermaxStamina = PlayerPrefs.GetFloat("curplyermaxstamina");
        plyermaxDC = PlayerPrefs.GetFloat("curplyermaxdc");

        // Clamped before saving, so the stored health never exceeds the maximum.
        if (curplayerHealth > plyermaxhealth)
        {
            curplayerHealth = plyermaxhealth;
        }
        //this sets others prefs
        PlayerPrefs.SetFloat("curplayerHealth", curplayerHealth);
        PlayerPrefs.SetFloat("curplyerstamina", plyerStamina);
        PlayerPrefs.SetFloat("curplyerdc", plyDC);
        
        PlayerPrefs.SetFloat(item00_id, item00_count);
        PlayerPrefs.SetFloat(item01_id, item01_count);

        //this sets the text messages
        //from prefsitems00/1/2
        item00_texta.text = "Item: " + item00_id;
        item00_textb.text = "Amount: " + item00_count;
        item01_texta.text = "Item: " + item01_id;
        item01_textb.text = "Amount: " + item01_count;
        item02_texta.text = "Item: " + item02_id;
        item02_textb.text = "Amount: " + item02_count;

        //player ui text
        plyHPText.text = "HP:_" + curplayerHealth;
        enemyHPText.text = "HP:_" + curenemyhealth;
        plySTPText.text = "STP:_" + plyerStamina;
        plyDCText.text = "DEF:_" + plyDC;

        if (plyDC < 0)
        {
            plyDC = 0;
        }

        plySprite.texture = allPlyerIdleSprites[curPlyer];

        //this stays the player from overdefending
        if (plyDC > plyermaxDC)
        {
            plyDC = plyermaxDC;
        }

        //this stays the player from over staminaing
        if (plyerStamina > plyermaxStamina)
        {
            plyerStamina = plyermaxStamina;
        }

        //this say if the the enemies health is below 50 use the injured image
        if (curenemyhealth <= enemymaxhealth * 0.5f)
        {
            EnemySprite.texture = AllEnemyArt.EnemyArtHolder[curEnemy].texture[1];
        }

        if (plyerTurn)
        {
            if (activeImage == false)
            {
                battleImage.gameObject.SetActive(false);
                turnTimer -= Time.deltaTime;
                // Only the first input while choiceChosen is false counts; turnTimer 1 gives one
                // second before the choice resolves.
                if (Input.GetButton("Flee") && choiceChosen == false)
                {
                    flee = true;
                    choiceChosen = true;
                    turnTimer = 1f;
                }
                if (Input.GetButton("CombatDodgeAttk1") && choiceChosen == false)
                {
                    choiceChosen = true;
                    attk1 = true;
                    turnTimer = 1f;
                }
                if (Input.GetButton("CombatDefendAttk2") && choiceChosen == false)
                {
                    choiceChosen = true;
                    attk2 = true;
                    turnTimer = 1f;
                }

                // Items need a count of at least 1 to be chosen.
                if (Input.GetKey(KeyCode.Q) && item00_count >= 1f && choiceChosen == false)
                {
                    choiceChosen = true;
                    turnTimer = 1f;
                    item00 = true;
                }

                if (Input.GetKey(KeyCode.W) && item01_count >= 1f && choiceChosen == false)
                {
                    choiceChosen = true;
                    turnTimer = 1f;
                    item01 = true;
                }

                if (Input.GetKey(KeyCode.E) && item02_count >= 1f && choiceChosen == false)
                {
                    choiceChosen = true;
                    turnTimer = 1f;
                    item02 = true;
                }

                // With no choice the turn passes to the enemy on half the timer; maxturnTimer 4
                // gives 2 seconds before it attacks.
                if (turnTimer <= 0)
                {
                    if (choiceChosen == false)
                    {
                        turnTimer = maxturnTimer / 2;
                        plyerTurn = false;
                        enemyTurn = true;
                    }
                    if (attk1)
                    {
                        // Combat phase art: index 0 for attack 1, index 1 for attack 2.
                        battleImage.texture = allPlyAttkCombatPhase[0];
                        turnTimer = maxturnTimer;
                        combatTimer = maxcombatTimer;
                        activeImage = true;
                    }

                    if (attk2)
                    {
                        battleImage.texture = allPlyAttkCombatPhase[1];
                        turnTimer = maxturnTimer;
                        combatTimer = maxcombatTimer;
                        activeImage = true;
                    }

                    if (flee)
                    {
                        battleImage.texture =
                            allPlyAttksResults
                                .AllPlyAttkHolder[curEnemy]
                                .allPlyerAttks.AllPlyTurnArt[curPlyer].FleeImages[0];
                        turnTimer = maxturnTimer;
                        // Flee is timed with maxturnTimer, not maxcombatTimer.
                        combatTimer = maxturnTimer;
                        activeImage = true;
                    }

                    if (item00)
                    {
                        battleImage.texture =
                            allPlyItem[0].allPlyItem[curPlyer].allPlyerItemImages[item00_Num];
                        activeImage = true;
                        turnTimer = maxturnTimer;

                        // Item behaviour is keyed by id string. "potions" goes straight to the
                        // result phase and skips combatTimer; "slayers-spear" waits on combatTimer
                        // first.
                        if (item00_id == "potions")
                        {
                            // Healing may go past the maximum for a frame: 90 plus 30 with max 100
                            // is clamped to 100 on the next frame.
                            curplayerHealth += allPlyItem[0].allPlyItem[curPlyer].effectNum[item00_Num];
                            battleImage.gameObject.SetActive(true);
                            resultAttk = true;
                            item00_count--;
                        }

                        if (item00_id == "slayers-spear")
                        {
                            // Spear damage is applied here, at choice time; the combat phase below
                            // only picks its result art.
                            curenemyhealth -=
                                allPlyItem[0].allPlyItem[curPlyer].effectNum[item00_Num];
                            combatTimer = maxturnTimer;
                            activeImage = true;
                            item00_count--;
                        }
                    }

                    if (item01)
                    {
                        battleImage.texture =
                            allPlyItem[0].allPlyItem[curPlyer].allPlyerItemImages[item01_Num];
                        activeImage = true;
                        turnTimer = maxturnTimer;

                        if (item01_id == "potions")
                        {
                            curplayerHealth += allPlyItem[0].allPlyItem[curPlyer].effectNum[item01_Num];
                            battleImage.gameObject.SetActive(true);
                            resultAttk = true;
                            item01_count--;
                        }

                        if (item01_id == "slayers-spear")
                        {
                            curenemyhealth -=
                                allPlyItem[0].allPlyItem[curPlyer].effectNum[item01_Num];
                            combatTimer = maxturnTimer;
                            activeImage = true;
                            item01_count--;
                        }
                    }

                    // Cleared so the next player turn accepts input again.
                    choiceChosen = false;
                }
            }
            
            //when an image is active
            if (activeImage)
            {
                //and results haven't been put up yet
               if (resultAttk == false)
                {
                    battleImage.gameObject.SetActive(true);
                    //battle timer lowers, determining how long the active image stays up
                    combatTimer -= Time.deltaTime;

                    //afer the timer has ended
                    if (combatTimer <= 0)
                    {
                        //if player has chosen attk 1
                        if (attk1)
                        {
                            //toggle damage                    
                            curenemyhealth -= attk1dmg;
                            battleImage.texture = allPlyAttksResults
                                .AllPlyAttkHolder[curEnemy]
                                .allPlyerAttks.AllPlyTurnArt[curPlyer]
                                .AllPlyAttkResults.AttkResults[0].if_Damaged[0];
                            resultAttk = true;
                            resultTimer = maxresultTimer;
                            // Attack 1 also adds 3 DC, attack 2 adds 3 stamina; both are clamped
                            // to their maximums on the next frame.
                            plyDC += 3f;
                        }

                        //if player has chosen attk 2
                        if (attk2)
                        {
                            //toggle damage
                            curenemyhealth -= attk2dmg;
                            battleImage.texture = allPlyAttksResults
                                .AllPlyAttkHolder[curEnemy]
                                .allPlyerAttks.AllPlyTurnArt[curPlyer]
                                .AllPlyAttkResults.AttkResults[1].if_Damaged[0];
                            resultAttk = true;
                            resultTimer = maxresultTimer;
                            plyerStamina += 3f;
                        }

                        // Spear result art is AttkResults index 2.
                        if (item00 && item00_id == "slayers-spear")
                        {
                            battleImage.texture =
                                allPlyAttksResults.AllPlyAttkHolder[curEnemy]
                                    .allPlyerAttks.AllPlyTurnArt[curPlyer].AllPlyAttkResults
                                    .AttkResults[2].if_Damaged[0];
                            resultAttk = true;
                            resultTimer = maxresultTimer;
                        }

                        if (item01 && item01_id == "slayers-spear")
                        {
                            battleImage.texture =
                                allPlyAttksResults.AllPlyAttkHolder[curEnemy]
                                    .allPlyerAttks.AllPlyTurnArt[curPlyer].AllPlyAttkResults
                                    .AttkResults[2].if_Damaged[0];
                            resultAttk = true;
                            resultTimer = maxresultTimer;
                        }

                        //if flee has been chosen
                        if (flee)
                        {
                            // Float Range includes both ends. Flee works only when the enemy roll
                            // is strictly lower, so a player with 0 stamina never escapes.
                            float fleeing = UnityEngine.Random.Range(0, plyerStamina);
                            float fleeing2 = UnityEngine.Random.Range(0, enemyStamina);

                            if (fleeing2 < fleeing)
                            {
                                PlayerPrefs.SetFloat("curplayerHealth", curplayerHealth);
                                // A successful flee always loads victoryLvls[0], whatever the
                                // enemy.
                                SceneManager.LoadScene(victoryLvls[0]);
                            }

                            // Flee skips the result phase and hands the turn straight to the
                            // enemy.
                            plyerTurn = false;
                            enemyTurn = true;
                            activeImage = false;
                        }
                        
                        //attk1 reset
                        attk1 = false;
                        //attk2 reset
                        attk2 = false;
                        //flee reset
                        flee = false;
                    }
                }

                //if the results are being put up
                if (resultAttk)
                {
                    //the results timer diminishes allowing the results to start the combat turn again and the players and enemies to make choices again
                    resultTimer -= Time.deltaTime;
                    if (resultTimer <= 0)
                    {
                        // Enemy defeat is only checked here, at the end of the player's result
                        // phase.
                        if (curenemyhealth <= 0)
                        {
                            //this shows how to save a INT
                            if (RewardsType[curEnemy] == 0)
                            {
                                PlayerPrefs.SetInt(prefsName[curEnemy], prefsInt[curEnemy]);
                            }
                            
                            //this shows how to save a Float
                            if (RewardsType[curEnemy] == 1 && prefsName[curEnemy] == "funds")
                            {
                                // The float reward is added to the stored value: funds 50 plus 20
                                // saves 70. Other names get no float reward.
                                float fundsAmount = PlayerPrefs.GetFloat("funds");
                                fundsAmount += prefsFloat[curEnemy];
                                PlayerPrefs.SetFloat(prefsName[curEnemy], fundsAmount);
                            }
                            
                            //this shows how to save a string
                            if (RewardsType[curEnemy] == 2)
                            {
                                PlayerPrefs.SetString(prefsName[curEnemy], prefsString[curEnemy]);
                            }
                            
                            SceneManager.LoadScene(victoryLvls[curEnemy]);
                        }

                        // Hands over to the enemy turn and resets the result timer for the next
                        // phase.
                        resultAttk = false;
                        activeImage = false;
                        plyerTurn = false;
                        item00 = false;
                        item01 = false;
                        item02 = false;
                        enemyTurn = true;
                        resultTimer = maxresultTimer;
                    }
                }
            }
        }
		/*
		 * enemies AI combat turn
		 */
        if (enemyTurn)
        {
            //if there is no active image
            if (activeImage == false)
            {
                //hides the battle image
                battleImage.gameObject.SetActive(false);
                //turn timer lowers allowing end of turn
                turnTimer -= Time.deltaTime;

                //if turn timer has ended
                if (turnTimer <= 0)
                {
                    //player choices
                    choiceChosen = false;
                    //allows an image to become active
                    activeImage = true;
                    //helps determine how long some attacks last
                    turnTimer = maxturnTimer;
                    //combat timer is a random number between point4 - full amount times max timer
                    combatTimer = UnityEngine.Random.Range(maxcombatTimer * 0.4f, maxcombatTimer);
                    //attk options randomized from 0 - the maximum number of attacks per enemy
                    enemyAttackNum = UnityEngine.Random.Range(0, AllEnemyStats.EnemyHolders[curEnemy].attkoptions);
                }
            }
            //if an image is active
            if (activeImage)
            {
                //if results have not been put up
                if (resultAttk == false)
                {
                    //display the image of the attack at whatever number of attacks the enemy has chosen
                    battleImage.texture = allEnemyAttks.AllAttks[curEnemy].attackImages[enemyAttackNum];
                }

                //and display the active image
                battleImage.gameObject.SetActive(true);
                //enemy combat timer diminishes
                combatTimer -= Time.deltaTime;

                //option to dodge
                if (Input.GetButton("CombatDodgeAttk1") && choiceChosen == false && plyerStamina >= 5)
                {
                    // Dodge needs 5 stamina, the amount it costs when the result resolves.
                    dodge = true;
                    choiceChosen = true;
                }

                //option to constitute
                if (Input.GetButton("CombatDefendAttk2") && choiceChosen == false && plyDC > 0)
                {
                    // At most one of dodge and constitute is set, since each requires choiceChosen
                    // false and sets it.
                    constitute = true;
                    choiceChosen = true;
                    // If DC plus health cannot cover the hit, constitute is dropped and DC drops
                    // now. The player still takes the full hit later. DC 4, health 6, hit 10: DC
                    // goes to -6, then is clamped to 0.
                    if (plyDC + curplayerHealth <= AllEnemyStats.EnemyHolders[curEnemy].damageNum[enemyAttackNum])
                    {
                        constitute = false;
                        plyDC -= AllEnemyStats.EnemyHolders[curEnemy].damageNum[enemyAttackNum];
                    }
                }

                //if player didn't select anything results of a time out 
                //are displayed
                if (combatTimer <= 0)
                {
                    // A timeout goes to the results with choiceChosen set, so no late dodge or
                    // constitute is accepted.
                    choiceChosen = true;
                    resultAttk = true;
                    combatTimer = maxcombatTimer;
                }
            }

            //combat results phase
            if (resultAttk)
            {
                //if choice is chosen the results should be displayed
                if (choiceChosen && constitute == false && dodge == false && imageSelected == false)
                {
                    // Int Range excludes its upper end, so the pick stays inside ArtPerAttk, which
                    // needs at least one entry.
                    battleImage.texture =
                        allEnemyResults[curEnemy]
                            .AllEnemyResults[curPlyer]
                            .If_Damage_Artwork.WhatAttk[enemyAttackNum]
                            .ArtPerAttk[UnityEngine.Random.Range(0,
                                allEnemyResults[curEnemy]
                                    .AllEnemyResults[curPlyer].If_Damage_Artwork.WhatAttk[enemyAttackNum]
                                    .ArtPerAttk.Length)];

                    // The image is picked once per result so it does not change every frame.
                    imageSelected = true;
                }
                
                //if player chose constitute and a resulting image is not 
                //misinterpreted object can be selected and displayed
                if (choiceChosen && constitute && dodge == false && imageSelected == false)
                {
                    battleImage.texture =
                        allEnemyResults[curEnemy]
                            .AllEnemyResults[curPlyer]
                            .If_Constitute_Artwork.WhatAttk[enemyAttackNum]
                            .ArtPerAttk[UnityEngine.Random.Range(0,
                                allEnemyResults[curEnemy]
                                    .AllEnemyResults[curPlyer]
                                    .If_Constitute_Artwork
                                    .WhatAttk[enemyAttackNum]
                                    .ArtPerAttk.Length)];

                    imageSelected = true;
                }

                 if (choiceChosen && constitute == false && dodge && imageSelected == false)
                {
                    battleImage.texture =
                        allEnemyResults[curEnemy]
                            .AllEnemyResults[curPlyer]
                            .If_Dodge_Artwork.WhatAttk[enemyAttackNum]
                            .ArtPerAttk[UnityEngine.Random.Range(0,
                                allEnemyResults[curEnemy].AllEnemyResults[curPlyer]
                                    .If_Dodge_Artwork.WhatAttk[enemyAttackNum].ArtPerAttk.Length)];

                    imageSelected = true;
                }
                
                /*
                 * once the misinterpreting image is displayed
                 * attack results control how long the image stays up
                 */
                resultTimer -= Time.deltaTime;
                if (resultTimer <= 0)
                {
                    /*
                     * if Player hasn't chosen constitute or dodge
                     * full damage will be add to players health
                     */
                    if (constitute == false && dodge == false)
                    {
                        // An unguarded hit also grants 5 DC and 5 stamina.
                        curplayerHealth -= AllEnemyStats.EnemyHolders[curEnemy].damageNum[enemyAttackNum];
                        plyDC += 5f;
                        plyerStamina += 5f;
                    }

                    //if player chooses dodge stamina will diminish
                    if (dodge)
                    {
                        plyerStamina -= 5f;
                        plyDC += 5f;
                    }

                    //if player chooses constitute and doesn't have full dc
                    // full damage will take away health
                    if (constitute)
                    {
                        // Hit 12 against DC 5 deals 7 and leaves DC at -7, clamped to 0 next
                        // frame. Hit 3 against DC 5 deals 0 and leaves DC 2.
                        damage = AllEnemyStats.EnemyHolders[curEnemy].damageNum[enemyAttackNum] - plyDC;
                        if (damage < 0)
                        {
                            damage = 0;
                        }

                        curplayerHealth -= damage;
                        plyDC -= AllEnemyStats.EnemyHolders[curEnemy].damageNum[enemyAttackNum];
                        plyerStamina += 4f;
                    }

                    //then all is turned back on for the player to begin his turn

                    constitute = false;
                    // State is reset before the death checks; a scene load takes effect on a later
                    // frame anyway.
                    choiceChosen = false;
                    dodge = false;
                    imageSelected = false;
                    resultAttk = false;
                    activeImage = false;
                    resultTimer = maxresultTimer;
                    combatTimer = maxcombatTimer;
                    plyerTurn = true;
                    enemyTurn = false;
                    
                    if (curplayerHealth <= 0)
                    {
                        // Defeat always loads defeatLvls[0].
                        SceneManager.LoadScene(defeatLvls[0]);
                    }
                    // Only logged here; victory is handled at the end of the player's result
                    // phase.
                    if (curenemyhealth <= 0)
                    {
                        Debug.Log("this works");
                    }
                }
            }
        }
    }
}
