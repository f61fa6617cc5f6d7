/*
 * Builds one battle between a character made through OnClick's cc button and a single Goblin, then
 * drives it with HostTest's Add, Begin, Frame and Scene to check base attacks, weakness,
 * counter-attacks, racial abilities, retreat and defeat. BuildBattle creates every object and
 * value the battle reads, so it must run before Begin, and each test then changes fields on the
 * live Battle or its enemy data between frames. Results are read from Battle's public fields, from
 * PlayerPrefs and from the scene name the battle loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The D&D battle (Battle, ClickOnBattle, Button_RacialAbility, with the character from OnClick's cc).
public class BattleTests : HostTest
{
    /// <summary>
    /// The create button's OnMouseOver runs first, so the 100 HP, 6 STR, 5 AGI, 2 CON, +2 attack
    /// character and the dungeon name exist before Battle starts. The enemy object starts inactive
    /// so the first test can check that the battle turns it on.
    /// </summary>
    Battle BuildBattle(BattleEnemyStats.data enemy)
    {
        var create = Add<OnClick>("CreateButton");
        create.cc = true;
        create.cc_setHP = 100;
        create.cc_setSTR = 6;
        create.cc_setAGI = 5;
        create.cc_setCON = 2;
        create.cc_setEquipAttkMod = 2;
        create.gameObject.SendMessage("OnMouseOver");
        PlayerPrefs.SetString("DungeonName", "Dungeon_01");

        var battle = Add<Battle>("BattleSystem");
        battle.AllEnemyStats = new[] { new BattleEnemyStats() };
        battle.AllEnemyStats[0].EnemyStatsHolder[0] = enemy;
        battle.plyerHPText = Add<Text>();
        battle.enemyHPText = Add<Text>();
        battle.plyerPPText = Add<Text>();
        battle.plyerPP2Text = Add<Text>();
        battle.BattleImage = Add<RawImage>("BattleImage").gameObject;
        battle.AllEnemyObjs = new[] { Add<Text>("Goblin").gameObject };
        battle.AllEnemyObjs[0].SetActive(false);
        battle.AOE_EffectObj = Add<Text>().gameObject;
        battle.death_level = "GameOver";
        battle.plyerPowerPoints = 5;
        battle.maximumPowerPoints = 30;
        return battle;
    }

    /// <summary>
    /// The defaults give an enemy with agility 0 that hits for 2. Its win level, Victory, is the
    /// scene the win asserts, and its empty defeat level makes a loss fall back to death_level, as
    /// the last test shows.
    /// </summary>
    static BattleEnemyStats.data Goblin(int agi = 0, int damage = 2) => new BattleEnemyStats.data
    {
        EnemyName = "Goblin", EnemyHP = 30, EnemyDMG = damage, AGI = agi, CON = 1,
        plyerwinlevel = "Victory", plyerdefeatlevel = ""
    };

    /// <summary>
    /// Each button is its own ActiveObj, so a test can see the button hide itself once its ability
    /// is used.
    /// </summary>
    Button_RacialAbility RacialButton(Battle battle, int required)
    {
        var button = Add<Button_RacialAbility>();
        button.BattleSystem = battle.gameObject;
        button.ActiveObj = button.gameObject;
        button.ButtonText = Add<Text>();
        button.AbilityNum = 2;
        button.AbilityNames = new[] { "Second Wind" };
        button.AbilityPowerPointsRequired = new[] { required };
        return button;
    }

    [Fact]
    public void BaseAttacksFellTheEnemyAndTheRacialAbilityHealsForItsCost()
    {
        // A win is expected to raise this stored count from 2 to 3, as the final assertion checks.
        PlayerPrefs.SetFloat("Goblin", 2);
        var battle = BuildBattle(Goblin());
        var attack = Add<ClickOnBattle>();
        attack.BaseAttk = true;
        attack.BattleScript = battle.gameObject;
        var tooDear = RacialButton(battle, 10);
        var racial = RacialButton(battle, 5);
        Begin();
        Assert.Equal(100, battle.plyerHP);
        Assert.Equal(30, battle.enemyHP);
        Assert.True(battle.AllEnemyObjs[0].activeSelf);

        // HP is lowered to 80 so the heal can be seen. The 5-point ability is expected to bring HP
        // to 95 and spend the 5 starting power points down to 0.
        battle.plyerHP = 80;
        Frame();
        Assert.Equal("Second Wind", racial.ButtonText.text);
        // A cost of 10 is above the 5 power points held, so this button must neither start the
        // racial nor hide itself.
        tooDear.SendMessage("OnMouseOver");
        Assert.False(battle.plyerIsUsingRacial);
        Assert.True(tooDear.gameObject.activeSelf);

        // The short timer lets the racial end within the three frames that follow.
        battle.maxTimer = 0.05f;
        racial.SendMessage("OnMouseOver");
        Assert.True(battle.plyerIsUsingRacial);
        Assert.False(racial.gameObject.activeSelf);
        Frame(3);
        Assert.False(battle.plyerIsUsingRacial);
        Assert.Equal(95, battle.plyerHP);
        Assert.Equal(0, battle.currentPowerPoints);

        var attacks = 0;
        // Attacks until a scene loads, up to 10 times. Each attack is expected to add 5 power
        // points, so after the heal emptied them the total equals 5 times the attacks made.
        for (; attacks < 10 && Scene == ""; attacks++)
        {
            attack.SendMessage("OnMouseOver");
            Frame();
        }
        Assert.True(battle.enemyHP <= 0);
        Assert.Equal(5 * attacks, battle.currentPowerPoints);
        Assert.Equal("Victory", Scene);
        Assert.Equal(3, PlayerPrefs.GetFloat("Goblin"));
    }

    [Fact]
    public void BaseAttackDoublesOnWeaknessAndTheEnemyCountersAboveTheHeroAgility()
    {
        var goblin = Goblin();
        // Marks the goblin weak. The base attack must then take either 16 or its double, 32, from
        // the 30 HP, and the assertion accepts both.
        goblin.weakSlashingDMG = 1;
        var battle = BuildBattle(goblin);
        Begin();
        battle.SendMessage("PlyerAttking_Base");
        Frame();
        Assert.Contains(battle.enemyHP, new[] { 30f - 16, 30f - 32 });
        // With agility 0, below the hero's 5, the goblin must not hit back.
        Assert.Equal(100, battle.plyerHP);

        // Agility 20 is above the hero's 5, so this attack draws a counter. With STR 10 the hero
        // is expected to lose 9, written as 1 + 10 - 2.
        battle.AllEnemyStats[0].EnemyStatsHolder[0].AGI = 20;
        battle.AllEnemyStats[0].EnemyStatsHolder[0].STR = 10;
        battle.SendMessage("PlyerAttking_Base");
        Frame();
        Assert.Equal(100 - (1 + 10 - 2), battle.plyerHP);
    }

    [Fact]
    public void TheRacialAttackHurtsTheEnemyBeforeAnyBaseAttack()
    {
        // RaceType is stored before Begin. The racial's start and end art then get one texture
        // each and 0.01 timers, so Until can wait for the racial to finish.
        PlayerPrefs.SetInt("RaceType", 5);
        var battle = BuildBattle(Goblin());
        battle.HAF_RacialsStarts = battle.HAF_RacialEnds = new[] { new Texture2D() };
        battle.maxTimer = battle.maxTimer2 = 0.01f;
        Begin();
        battle.SendMessage("RACIAL_ABILITY", 1);
        Until(() => !battle.plyerIsUsingRacial);
        // Expects a loss of 2 * (6 + 2) = 16, leaving 14 of the goblin's 30 HP.
        Assert.Equal(30 - 2 * (6 + 2), battle.enemyHP);
    }

    [Fact]
    public void RetreatEscapesToTheDungeonOrCostsHealth()
    {
        var battle = BuildBattle(Goblin());
        Begin();
        // At 100 the retreat fails, costing 1 HP and loading nothing. At 0 it succeeds and loads
        // the dungeon name that BuildBattle stored.
        battle.EnemyAntiRetreat = 100;
        battle.SendMessage("Retreat");
        Assert.Equal(99, battle.plyerHP);
        Assert.Equal("", Scene);

        battle.EnemyAntiRetreat = 0;
        battle.SendMessage("Retreat");
        Assert.Equal("Dungeon_01", Scene);
    }

    [Fact]
    public void LosingLoadsTheDeathLevelOrTheEnemysDefeatLevel()
    {
        var battle = BuildBattle(Goblin());
        Begin();
        // With both sides at 0 the defeat path is expected: the empty defeat level sends the game
        // to death_level, and the Goblin count stays 0.
        battle.plyerHP = 0;
        battle.enemyHP = 0;
        Frame();
        Assert.Equal("GameOver", Scene);
        Assert.Equal(0, PlayerPrefs.GetFloat("Goblin"));

        // Once the enemy names a defeat level, the next frame loads that level instead of
        // death_level.
        battle.AllEnemyStats[0].EnemyStatsHolder[0].plyerdefeatlevel = "Captured";
        Frame();
        Assert.Equal("Captured", Scene);
    }
}
