/*
 * Drives Combat00 through whole turns against one enemy with 20 health whose only attack hits for
 * 10. The hero's health, stamina, items and funds are set in PlayerPrefs before the component is
 * added. Build fills every Text and RawImage field by reflection, gives every art slot two
 * textures and every timer 0.3 s at a delta time of 0.1, then calls Begin. The tests advance
 * frames with Until, hold a button or key for exactly one frame through Press and PressKey, and
 * check health, stamina, item counts, the saved reward and the loaded scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Turn-based combat (Combat00), one enemy that hits for 10.
public class CombatTests : HostTest
{
    Combat00 combat;

    Combat00 Build()
    {
        PlayerPrefs.SetFloat("curplayerHealth", 50);
        PlayerPrefs.SetFloat("curplayermaxHealth", 100);
        PlayerPrefs.SetFloat("curplyerstamina", 10);
        PlayerPrefs.SetFloat("curplyermaxstamina", 50);
        PlayerPrefs.SetFloat("curplyermaxdc", 50);
        PlayerPrefs.SetFloat("attk01dmg", 12);
        PlayerPrefs.SetFloat("potions", 2);
        PlayerPrefs.SetFloat("slayers-spear", 1);
        PlayerPrefs.SetFloat("funds", 5);
        // At 0.1 per frame, each of the 0.3 s timers set below takes about three frames.
        Time.deltaTime = 0.1f;

        combat = Add<Combat00>();
        foreach (var field in typeof(Combat00).GetFields())
        {
            if (field.FieldType == typeof(Text)) field.SetValue(combat, Add<Text>());
            if (field.FieldType == typeof(RawImage)) field.SetValue(combat, Add<RawImage>());
        }
        var art = new[] { new Texture2D(), new Texture2D() };
        combat.battleImageObj = combat.battleImage.gameObject;
        combat.maxturnTimer = combat.maxcombatTimer = combat.maxresultTimer = 0.3f;
        combat.AllEnemyArt.EnemyArtHolder[0].texture = art;
        // Sets the enemy's 20 max health and one attack option doing 10, so its opening hit takes
        // the hero from 50 to 40.
        combat.AllEnemyStats.EnemyHolders[0] = new EnemyStats.data { maxHealth = 20, attkoptions = 1, damageNum = new[] { 10f } };
        combat.allPlyerIdleSprites = art;
        combat.allPlyAttkCombatPhase = art;
        var hit = new PlyAttksExtended.data { if_Damaged = art };
        combat.allPlyAttksResults.AllPlyAttkHolder[0].allPlyerAttks.AllPlyTurnArt[0] = new PlyAttks.data
        {
            FleeImages = art, AllPlyAttkResults = new PlyAttksExtended { AttkResults = new[] { hit, hit, hit } }
        };
        combat.allEnemyAttks.AllAttks[0].attackImages = art;
        var results = new TextureList();
        results.WhatAttk[0].ArtPerAttk = art;
        combat.allEnemyResults = new[] { new AttkResultsPhase() };
        combat.allEnemyResults[0].AllEnemyResults[0] = new AttkResultsPhase.data
        {
            If_Damage_Artwork = results, If_Dodge_Artwork = results, If_Constitute_Artwork = results
        };
        combat.allPlyItem = new[] { new PlyItems() };
        combat.allPlyItem[0].allPlyItem[0] = new PlyItems.data { effectNum = new[] { 15f, 6f }, allPlyerItemImages = art };
        combat.item00_id = "potions";
        combat.item01_id = "slayers-spear";
        combat.item01_Num = 1;
        combat.RewardsType = new[] { 1 };
        combat.prefsName = new[] { "funds" };
        combat.prefsFloat = new[] { 25f };
        combat.victoryLvls = new[] { "Victory" };
        combat.defeatLvls = new[] { "Defeat" };
        Begin();
        return combat;
    }

    /// <summary>
    /// Holds the button for a single frame and then releases it, so the press cannot be read again
    /// on later frames.
    /// </summary>
    void Press(string button)
    {
        Input.buttonsHeld.Add(button);
        Frame();
        Input.buttonsHeld.Clear();
    }

    void PressKey(KeyCode key)
    {
        Input.keysHeld.Add(key);
        Frame();
        Input.keysHeld.Clear();
    }

    [Fact]
    public void ABattleFoughtToVictoryStoresTheReward()
    {
        Build();
        // After the enemy's opening hit of 10, health must be 40, DC 5 and stamina 15 (up from
        // 10).
        Until(() => combat.plyerTurn);
        Assert.Equal(40, combat.curplayerHealth);
        Assert.Equal(5, combat.plyDC);
        Assert.Equal(15, combat.plyerStamina);

        Press("CombatDodgeAttk1");
        Until(() => combat.curenemyhealth < 20);
        // The first attack does the stored attk01dmg of 12: 20 - 12 = 8.
        Assert.Equal(20 - 12, combat.curenemyhealth);

        Until(() => combat.plyerTurn && !combat.activeImage);
        var health = combat.curplayerHealth;
        // Q uses item00, the potions: effectNum 15 heals 15, and one frame later the stored count
        // falls from 2 to 1.
        PressKey(KeyCode.Q);
        Until(() => combat.item00_count == 1);
        Assert.Equal(health + 15, combat.curplayerHealth);
        Frame();
        Assert.Equal(1, PlayerPrefs.GetFloat("potions"));

        Until(() => combat.plyerTurn && !combat.activeImage);
        Press("CombatDodgeAttk1");
        // A second 12-point attack takes the enemy from 8 below zero. This loads Victory and adds
        // the 25 reward to the 5 funds, making 30.
        Until(() => Scene != "");
        Assert.Equal("Victory", Scene);
        Assert.Equal(30, PlayerPrefs.GetFloat("funds"));
    }

    [Fact]
    public void DodgeConstituteSpearFleeAndDefeat()
    {
        Build();
        // The button is held until the dodge starts. The 10-point hit then misses, health stays
        // 50, and the dodge costs 5 of the 10 stamina.
        Input.buttonsHeld.Add("CombatDodgeAttk1");
        Until(() => combat.dodge);
        Input.buttonsHeld.Clear();
        Until(() => combat.plyerTurn);
        Assert.Equal(50, combat.curplayerHealth);
        Assert.Equal(10 - 5, combat.plyerStamina);

        Until(() => combat.enemyTurn && combat.activeImage);
        // Defending leaves 10 - 5 = 5 damage, so health must fall to 45.
        Press("CombatDefendAttk2");
        Assert.True(combat.constitute);
        Until(() => combat.plyerTurn);
        Assert.Equal(50 - (10 - 5), combat.curplayerHealth);

        Until(() => !combat.activeImage);
        // W uses item01, the spear: effectNum 6 cuts the enemy from 20 to 14, and item01_count
        // falls from 1 to 0.
        PressKey(KeyCode.W);
        Until(() => combat.item01_count == 0);
        Assert.Equal(20 - 6, combat.curenemyhealth);

        Until(() => combat.plyerTurn && !combat.activeImage);
        // Fleeing is expected to load the victory level. With health then set to 5, below the
        // enemy's 10-point hit, the fight is expected to end in Defeat.
        Press("Flee");
        Until(() => Scene != "");
        Assert.Equal("Victory", Scene);

        combat.curplayerHealth = 5;
        Until(() => Scene == "Defeat");
    }
}
