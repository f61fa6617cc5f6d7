/*
 * Runs one turn-based fight between the player and a single enemy picked by index. Start loads the
 * player's stats and the enemy index from PlayerPrefs and turns on that enemy's object. After
 * that, Update runs every frame: it refreshes the class damage types, the weakness flags and the
 * HP/PP text. It resolves a turn whenever a flag set by PlyerAttking_Base or RACIAL_ABILITY is on.
 * A base attack, with the enemy's reply, resolves within one frame, while a racial ability first
 * shows timed images. Once either side's HP is zero or below, a scene is loaded, and a win adds
 * one to the kill count stored under the enemy's name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Battle : MonoBehaviour
{
    /// <summary>
    /// When true, Start keeps the inspector's enemyNum and enemyType and does not load a kill
    /// count.
    /// </summary>
    public bool test;
    /// <summary>
    /// Counts down by frame time during a racial ability; maxTimer is used for the start phase and
    /// maxTimer2 for the end phase.
    /// </summary>
    public float Timer;
    public float maxTimer;
    public float maxTimer2;
    public GameObject BattleImage;
    public int RaceType;
    public int ClassType;
    /// <summary>
    /// Index into both AllEnemyObjs and EnemyStatsHolder, so both need an entry at this index.
    /// </summary>
    public int enemyNum;
    public GameObject[] AllEnemyObjs;
    public float plyerHP;
    public float plyerMaxHP;
    public float enemyHP;
    public float enemyMaxHP;
    public Text plyerHPText;
    public Text enemyHPText;
    public Text plyerPPText;
    public Text plyerPP2Text;
    public float maximumPowerPoints;
    /// <summary>
    /// Starts at the AGI mod, rises by plyerPowerPoints after each base attack and falls by ppcost
    /// when a racial resolves; Update caps it at maximumPowerPoints.
    /// </summary>
    public float currentPowerPoints;
    public float ppcost;
    /// <summary>
    /// Reused for each d20 roll in a turn: the player's hit, the enemy's hit and the AOE check.
    /// </summary>
    private float Rolld20;
    public float plyerStrMod;
    public float plyerWisMod;
    public float plyerConMod;
    public float plyerAgiMod;
    public float plyerEquipAttkMod;
    public float plyerEquipDefMod;
    public float plyerEquipCONMod;
    public float plyerStatMod;
    public float plyerPowerPoints;
    public float PhyAttk;
    public float PhyDef;
    /// <summary>
    /// Only element 0 is read anywhere in this class.
    /// </summary>
    public BattleEnemyStats[] AllEnemyStats;
    public int EnemyPhyAttk;
    /// <summary>
    /// Retreat succeeds when d20 + AGI mod reaches this value.
    /// </summary>
    public float EnemyAntiRetreat;

    public bool plyerIsAttking_Base;
    public bool plyerIsUsingRacial;
    /// <summary>
    /// Ability 1 does race-based damage with start and end images for RaceType 2 or 5; ability 2
    /// heals 15 when its timer ends.
    /// </summary>
    public int RacialAbilityNum;
    /// <summary>
    /// Indexed by ClassType, so each class that can use the ability needs an entry.
    /// </summary>
    public Texture2D[] DF_RacialsStarts;
    public Texture2D[] HAF_RacialsStarts;
    public bool RacialStart;
    public Texture2D[] DF_RacialEnds;
    public Texture2D[] HAF_RacialEnds;
    public bool plyerHits;
    public float plyerAttkDMG;

    /// <summary>
    /// Loaded from "DungeonName"; it is the scene for a successful retreat and for a win when the
    /// enemy has no win scene.
    /// </summary>
    public string level;
    public string death_level;
    public bool inDungeon;
    public string enemyType;
    /// <summary>
    /// Read from and written back to a PlayerPrefs key equal to the enemy's name.
    /// </summary>
    public float enemyTypeKillNum;

    public bool PlyerIsWeakToAttk;
    public bool PlyerIsFatalToAttk;
    /// <summary>
    /// Update only ever sets this to true, so once a match is found it stays on for the rest of the
    /// fight.
    /// </summary>
    public bool EnemyIsWeakToAttk;
    public bool EnemyIsFatalToAttk;

    //Plyer DMG Type Bools//

    public bool SlashingDMG;
    /// <summary>
    /// Damage-type flags that Update sets from ClassType; no class turns on Piercing, Poison, Acid,
    /// Fire, Illusion, Void or Light, so those keep their inspector values.
    /// </summary>
    public bool PiercingDMG;
    public bool CrushingDMG;
    public bool PoisonDMG;
    public bool AcidDMG;
    public bool MagicDMG;
    public bool FireDMG;
    public bool IllusionDMG;
    public bool VoidDMG;
    public bool LightDMG;

    /// <summary>
    /// Set or cleared by the enemy's INT roll after each turn; while it is on, the effect object is
    /// shown and damage is dealt every turn.
    /// </summary>
    public bool AOE_Effect;
    public GameObject AOE_EffectObj;
    public int AOE_EffectType;
    public int AOE_EffectDMG;

    ///Greater Monsters///
    public bool isSmall; 
    /// <summary>
    /// While isSmall is on, this object's local position and scale are reset every frame.
    /// </summary>
    public GameObject plyerobjs;
    public Vector3 plyerobjspos;
    public Vector3 plyerobjsSize;

    // Start is called before the first frame update
    void Start()
    {
        // In test mode enemyNum comes from the inspector.
        if (!test)
        {
            enemyNum = PlayerPrefs.GetInt("enemyNum");
            enemyType = AllEnemyStats[0].EnemyStatsHolder[enemyNum].EnemyName;
            // A key that is missing reads as 0, so the first kill stores 1.
            enemyTypeKillNum = PlayerPrefs.GetFloat(enemyType);
        }

        RaceType = PlayerPrefs.GetInt("RaceType");
        ClassType = PlayerPrefs.GetInt("ClassType");
        plyerEquipAttkMod = PlayerPrefs.GetFloat("equipAttkMod");
        plyerEquipDefMod = PlayerPrefs.GetFloat("equipDefMod");
        plyerEquipCONMod = PlayerPrefs.GetFloat("equipCONMod");
        plyerStrMod = PlayerPrefs.GetFloat("plyerSTR");
        plyerConMod = PlayerPrefs.GetFloat("plyerCON");
        plyerAgiMod = PlayerPrefs.GetFloat("plyerAGI");
        // HP and max HP both get equipDefMod added; for example, a stored 20/25 with a mod of 3
        // becomes 23/28.
        plyerHP = PlayerPrefs.GetFloat("plyerHP") + plyerEquipDefMod;
        plyerMaxHP = PlayerPrefs.GetFloat("plyerMaxHP") + plyerEquipDefMod;

        // Only this enemy's object is activated; the others keep their scene state.
        AllEnemyObjs[enemyNum].SetActive(true);

        enemyHP = AllEnemyStats[0].EnemyStatsHolder[enemyNum].EnemyHP;

        level = PlayerPrefs.GetString("DungeonName");

        // Greater monsters switch on the repositioning and rescaling of the player objects in
        // Update.
        if(AllEnemyStats[0].EnemyStatsHolder[enemyNum].GreaterMonster == true)
        {
            isSmall = true;
        }

        // PP starts equal to the AGI mod and is capped on the first Update.
        currentPowerPoints = plyerAgiMod;
    }

    // Update is called once per frame
    void Update()
    {
        if(isSmall == true)
        {
            plyerobjs.transform.localPosition = plyerobjspos;
            plyerobjs.transform.localScale = plyerobjsSize;
        }
        // PP is saved before the cap is applied, and the cap uses last frame's maximum, which on
        // the first frame is the inspector value, because the class block below sets it later.
        PlayerPrefs.SetFloat("PowerPoints", currentPowerPoints);

        if(currentPowerPoints > maximumPowerPoints)
        {
            currentPowerPoints = maximumPowerPoints;
        }

        // ClassType 0–4 each sets damage types and a PP maximum; any other value leaves both
        // untouched. For example, class 3 gets Magic and Slashing with a maximum of 60.
        if(ClassType == 0)
        {
            SlashingDMG = true;
            maximumPowerPoints = 30f;
        }

        if(ClassType == 1)
        {
            MagicDMG = true;
            maximumPowerPoints = 45f;
        }

        if(ClassType == 2)
        {
            SlashingDMG = true;
            maximumPowerPoints = 45f;
        }

        if(ClassType == 3)
        {
            MagicDMG = true;
            SlashingDMG = true;
            maximumPowerPoints = 60f;
        }

        if(ClassType == 4)
        {
            CrushingDMG = true;
            maximumPowerPoints = 45f;
        }

        // The enemy counts as weak if any of the player's damage types has a matching weak value
        // above 0; for example, class 4 (Crushing) against weakCrushingDMG 1 is weak.
        if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakSlashingDMG > 0 && SlashingDMG == true)
        {
            EnemyIsWeakToAttk = true;
        }

        if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakPiercingDMG > 0 && PiercingDMG == true)
        {
            EnemyIsWeakToAttk = true;
        }

        if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakCrushingDMG > 0 && CrushingDMG == true)
        {
            EnemyIsWeakToAttk = true;
        }

        if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakPoisonDMG > 0 && PoisonDMG == true)
        {
            EnemyIsWeakToAttk = true;
        }

        if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakAcidDMG > 0 && AcidDMG == true)
        {
            EnemyIsWeakToAttk = true;
        }

        if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakMagicDMG > 0 && MagicDMG == true)
        {
            EnemyIsWeakToAttk = true;
        }

        if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakFireDMG > 0 && FireDMG == true)
        {
            EnemyIsWeakToAttk = true;
        }

        if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakIllusionDMG > 0 && IllusionDMG == true)
        {
            EnemyIsWeakToAttk = true;
        }

        if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakVoidDMG > 0 && VoidDMG == true)
        {
            EnemyIsWeakToAttk = true;
        }

        if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakLightDMG > 0 && LightDMG == true)
        {
            EnemyIsWeakToAttk = true;
        }

        // Clamps after heals such as the +15 from racial ability 2.
        if(plyerHP > plyerMaxHP)
        {
            plyerHP = plyerMaxHP;
        }
        plyerHPText.text = "HP: " + plyerHP;
        enemyHPText.text = "HP: " + enemyHP;
        plyerPPText.text = "PP: " + currentPowerPoints + "/" + maximumPowerPoints;
        plyerPP2Text.text = "PP: " + currentPowerPoints +"/"+ maximumPowerPoints;

        // A whole base-attack turn (player hit, enemy reply, AOE) resolves in the frame after the
        // flag is set.
        if(plyerIsAttking_Base == true)
        {
            // The int overload excludes its maximum, so this gives 1–20.
            Rolld20 = Random.Range(1, 21);
            plyerAttkDMG = plyerStrMod + plyerEquipAttkMod;

            // A hit needs roll + STR above the enemy's AGI, and a natural 20 is handled below
            // instead. For example, STR 3 and a roll of 12 give 15 > AGI 14, which hits.
            if (Rolld20 + plyerStrMod > AllEnemyStats[0].EnemyStatsHolder[enemyNum].AGI && Rolld20 != 20)
            {
                // The weak and fatal multipliers stack if both flags are on; a plain hit applies
                // only when neither is on and the damage is at least CON.
                if (EnemyIsWeakToAttk == true)
                {
                    enemyHP -= plyerAttkDMG * 2;
                }

                if (EnemyIsFatalToAttk == true)
                {
                    enemyHP -= plyerAttkDMG * 4;
                }

                // For example, attack 8 against CON 5 deals 3, while attack 4 against CON 5 deals
                // nothing.
                if (!EnemyIsWeakToAttk && !EnemyIsFatalToAttk && plyerAttkDMG - AllEnemyStats[0].EnemyStatsHolder[enemyNum].CON >= 0)
                {
                    enemyHP -= plyerAttkDMG - AllEnemyStats[0].EnemyStatsHolder[enemyNum].CON;
                }

            }

            // A natural 20 hits whatever the enemy's AGI. With no weakness it deals double damage
            // minus CON: attack 8 against CON 5 deals 11. The guard still checks single damage
            // against CON.
            if (Rolld20 == 20)
            {
                if (EnemyIsWeakToAttk == true)
                {
                    enemyHP -= plyerAttkDMG * 4;
                }

                if (EnemyIsFatalToAttk == true)
                {
                    enemyHP -= plyerAttkDMG * 6;
                }

                if (!EnemyIsWeakToAttk && !EnemyIsFatalToAttk && plyerAttkDMG - AllEnemyStats[0].EnemyStatsHolder[enemyNum].CON >= 0)
                {
                    enemyHP -= plyerAttkDMG * 2 - AllEnemyStats[0].EnemyStatsHolder[enemyNum].CON;
                }
            }

            // The enemy replies on every base attack, even if its HP just reached zero; defeat and
            // victory are checked only at the end of Update.
            Rolld20 = Random.Range(1, 21);

            Debug.Log("enemyAttkRoll_" + (Rolld20 + AllEnemyStats[0].EnemyStatsHolder[enemyNum].AGI));

            if (Rolld20 + AllEnemyStats[0].EnemyStatsHolder[enemyNum].AGI > plyerAgiMod)
            {
                // Damage is 1 to EnemyDMG−1 plus STR; for example, EnemyDMG 6 and STR 2 give 3–7.
                // The player's CON mod is then subtracted, and nothing is dealt if the result is
                // negative.
                EnemyPhyAttk = Random.Range(1, AllEnemyStats[0].EnemyStatsHolder[enemyNum].EnemyDMG) + AllEnemyStats[0].EnemyStatsHolder[enemyNum].STR;
                Debug.Log("enemyDMG_" + EnemyPhyAttk);

                if (EnemyPhyAttk - plyerConMod >= 0)
                {
                    plyerHP -= EnemyPhyAttk - plyerConMod;

                    Debug.Log("Player has taken_" + (EnemyPhyAttk - plyerConMod) + "_DAMAGE");
                }
            }

            // d20 + INT above 15 turns the effect on; otherwise it is turned off and its object
            // hidden. Enemies without doesAOE_EFFect leave the flag as it was.
            if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].doesAOE_EFFect)
            {
                Rolld20 = Random.Range(1, 21);

                if (Rolld20 + AllEnemyStats[0].EnemyStatsHolder[enemyNum].INT > 15)
                {
                    AOE_Effect = true;
                }
                else
                {
                    AOE_Effect = false;
                    AOE_EffectObj.SetActive(false);
                }
            }

            if (AOE_Effect)
            {
                // Deals 1 to AOE_EffectDMG−1, with no CON reduction.
                plyerHP -= Random.Range(1, AllEnemyStats[0].EnemyStatsHolder[enemyNum].AOE_EffectDMG);
            }

            // Clearing the flag limits the turn to one resolution, and the player then gains PP.
            plyerIsAttking_Base = false;
            currentPowerPoints += plyerPowerPoints;
        }

        // A racial ability runs across many frames: a start phase of maxTimer, an optional end
        // phase of maxTimer2, then the resolution.
        if(plyerIsUsingRacial == true)
        {
            BattleImage.SetActive(true);

            Timer -= Time.deltaTime;

            // Each frame of ability 1's start phase shows the start image for races 2 and 5,
            // chosen by ClassType.
            if (RacialStart == true && RacialAbilityNum == 1)
            {
                if (RaceType == 2)
                {
                    BattleImage.GetComponent<RawImage>().texture = DF_RacialsStarts[ClassType];
                }

                if (RaceType == 5)
                {
                    BattleImage.GetComponent<RawImage>().texture = HAF_RacialsStarts[ClassType];
                }
            }

            // For ability 2, when the timer runs out the player heals 15 and RacialStart becomes
            // false. The block below then sees Timer <= 0 with RacialStart false, so PP cost and
            // the enemy's reply happen in the same frame.
            if (RaceType == 0 || RaceType == 1 || RaceType == 2 || RaceType == 3 || RaceType == 4 || RaceType == 5 || RaceType == 6 || RaceType == 7)
            {
                if (RacialStart == true && RacialAbilityNum == 2)
                {
                    if (Timer <= 0)
                    { 
                        plyerHP += 15;
                        RacialStart = false;
                        BattleImage.SetActive(false);
                    }
                }
            }

            // Moves from the start phase to the end phase: the timer restarts at maxTimer2, so the
            // resolution waits for it, and ability 1 shows its end image.
            if(Timer <= 0 && RacialStart == true)
            {
                RacialStart = false;
                Timer = maxTimer2;

                if (RacialAbilityNum == 1)
                {
                    if (RaceType == 2)
                    {
                        BattleImage.GetComponent<RawImage>().texture = DF_RacialEnds[ClassType];
                    }

                    if (RaceType == 5)
                    {
                        BattleImage.GetComponent<RawImage>().texture = HAF_RacialEnds[ClassType];
                    }
                }
            }

            // Resolution: ends the ability, spends ppcost, applies the race damage, then the enemy
            // replies.
            if (Timer <= 0 && RacialStart == false)
            {
                BattleImage.SetActive(false);
                plyerIsUsingRacial = false;
                currentPowerPoints -= ppcost;
                plyerAttkDMG = plyerStrMod + plyerEquipAttkMod;

                // Race 2's ability 1 deals ×6 against fire weakness and ×4 otherwise, ignoring
                // CON; for example, attack 5 deals 30 or 20.
                if (RaceType == 2 && RacialAbilityNum == 1)
                {
                    if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakFireDMG >= 1)
                    {
                        enemyHP -= plyerAttkDMG * 6;
                    }
                    else
                    {
                        enemyHP -= plyerAttkDMG * 4;
                    }
                }

                // Race 5's ability 1 deals ×3 against poison weakness and ×2 otherwise.
                if(RaceType == 5 && RacialAbilityNum == 1)
                {
                    if(AllEnemyStats[0].EnemyStatsHolder[enemyNum].weakPoisonDMG >= 1)
                    {
                        enemyHP -= plyerAttkDMG * 3;
                    }
                    else
                    {
                        enemyHP -= plyerAttkDMG * 2;
                    }

                }

                Rolld20 = Random.Range(1, 21);

                if (Rolld20 + AllEnemyStats[0].EnemyStatsHolder[enemyNum].AGI > plyerAgiMod)
                {
                    // Unlike the base-attack reply, no STR is added and the equipment CON mod is
                    // also subtracted; for example, a roll of 4 against CON 2 plus equipment 1
                    // deals 1.
                    EnemyPhyAttk = Random.Range(1, AllEnemyStats[0].EnemyStatsHolder[enemyNum].EnemyDMG);

                    if (EnemyPhyAttk - (plyerConMod + plyerEquipCONMod) >= 0)
                    {
                        plyerHP -= EnemyPhyAttk - (plyerConMod + plyerEquipCONMod);
                    }
                }

                if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].doesAOE_EFFect)
                {
                    Rolld20 = Random.Range(1, 21);

                    if (Rolld20 + AllEnemyStats[0].EnemyStatsHolder[enemyNum].INT > 15)
                    {
                        AOE_Effect = true;
                    }
                    else
                    {
                        AOE_Effect = false;
                        AOE_EffectObj.SetActive(false);
                    }
                }

                if (AOE_Effect)
                {
                    plyerHP -= Random.Range(1, AllEnemyStats[0].EnemyStatsHolder[enemyNum].AOE_EffectDMG);
                }
            }
        }

        // The object stays shown until a failed AOE roll hides it.
        if (AOE_Effect)
        {
            AOE_EffectObj.SetActive(true);
        }

        // Defeat is checked first, so if both sides reach zero the defeat scene loads. An empty
        // plyerdefeatlevel falls back to death_level.
        if(plyerHP <= 0)
        {
            if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].plyerdefeatlevel == string.Empty)
            {
                SceneManager.LoadScene(death_level);
            }

            else
            {
                SceneManager.LoadScene(AllEnemyStats[0].EnemyStatsHolder[enemyNum].plyerdefeatlevel);
            }
        }

        else if (enemyHP <= 0)
        {
            // Records the win under the enemy's name before loading the win scene, or level if
            // plyerwinlevel is empty.
            PlayerPrefs.SetFloat(enemyType, enemyTypeKillNum + 1);

            if (AllEnemyStats[0].EnemyStatsHolder[enemyNum].plyerwinlevel == string.Empty)
            {
                SceneManager.LoadScene(level);
            }
            else
            {
                SceneManager.LoadScene(AllEnemyStats[0].EnemyStatsHolder[enemyNum].plyerwinlevel);
            }

        }
    }

    /// <summary>
    /// Only sets the flag; the attack resolves in the next Update.
    /// </summary>
    void PlyerAttking_Base()
    {
        plyerIsAttking_Base = true;
    }

    /// <summary>
    /// For example, with AGI mod 4 against a threshold of 15, a roll of 11 or more escapes to
    /// level. A failed attempt costs 1 to EnemyDMG−1 HP with no CON reduction.
    /// </summary>
    void Retreat()
    {
        Rolld20 = Random.Range(1, 21);

        if(Rolld20 + plyerAgiMod >= EnemyAntiRetreat)
        {
            SceneManager.LoadScene(level);
        }
        else
        {
            plyerHP -= Random.Range(1, AllEnemyStats[0].EnemyStatsHolder[enemyNum].EnemyDMG);
        }
    }

    void SKILL_01()
    {

    }

    void SKILL_02()
    {

    }

    /// <summary>
    /// Starts the racial start phase; the damage or heal and the PP cost come when the timers run
    /// out in Update.
    /// </summary>
    void RACIAL_ABILITY(int abilityInt)
    {
        plyerIsUsingRacial = true;
        RacialAbilityNum = abilityInt;
        Timer = maxTimer;
        RacialStart = true;

    }

    /// <summary>
    /// Stored for the resolution step, which subtracts it from currentPowerPoints.
    /// </summary>
    void RACIAL_POWERPOINTCOST(int powerpointCost)
    {
        ppcost = powerpointCost;
    }

}
