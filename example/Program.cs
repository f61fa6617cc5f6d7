// The example: does the engine's part for one scene, the D&D battle, and plays it to its end.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The character-creation button stores the created character.
var create = new GameObject("CreateButton").AddComponent<OnClick>();
create.cc = true;
create.cc_setHP = 60;
create.cc_setSTR = 6;
create.cc_setAGI = 5;
create.cc_setCON = 2;
create.cc_setEquipAttkMod = 2;
// Pressing the creation button stores the character that the battle reads for the player.
create.gameObject.SendMessage("OnMouseOver");

// The battle scene, as it would hold its objects.
SceneManager.LoadScene("Battle");
var battle = new GameObject("BattleSystem").AddComponent<Battle>();
battle.AllEnemyStats = new[] { new BattleEnemyStats() };
battle.AllEnemyStats[0].EnemyStatsHolder[0] = new BattleEnemyStats.data
{
    EnemyName = "Goblin", EnemyHP = 30, EnemyDMG = 6, STR = 1, AGI = 4, CON = 1,
    plyerwinlevel = "Dungeon_01", plyerdefeatlevel = ""
};
Text MakeText(string name) => new GameObject(name).AddComponent<Text>();
battle.plyerHPText = MakeText("PlayerHP");
battle.enemyHPText = MakeText("EnemyHP");
battle.plyerPPText = MakeText("PlayerPP");
battle.plyerPP2Text = MakeText("PlayerPP2");
battle.BattleImage = new GameObject("BattleImage");
battle.BattleImage.AddComponent<RawImage>();
battle.AllEnemyObjs = new[] { new GameObject("Goblin") };
battle.AOE_EffectObj = new GameObject("AOE_Effect");
// This is loaded in place of the enemy's defeat level when the player loses.
battle.death_level = "GameOver";
battle.plyerPowerPoints = 5;

var attack = new GameObject("AttackButton").AddComponent<ClickOnBattle>();
attack.BaseAttk = true;
attack.BattleScript = battle.gameObject;

GameObject[] scene = { battle.gameObject, attack.gameObject };
// Every object gets Awake before any object gets Start, the order the engine keeps.
foreach (var o in scene) o.SendMessage("Awake");
foreach (var o in scene) o.SendMessage("Start");

// Each frame the pointer rests on the attack button.
for (var frame = 1; SceneManager.GetActiveScene().name == "Battle"; frame++)
{
    // The loop runs until something loads a scene other than Battle, such as Dungeon_01 on a win.
    attack.gameObject.SendMessage("OnMouseOver");
    battle.gameObject.SendMessage("Update");
    Console.WriteLine($"Turn {frame}: player {battle.plyerHPText.text}, goblin {battle.enemyHPText.text}");
}
Console.WriteLine("Scene loaded: " + SceneManager.GetActiveScene().name);
