/*
 * Racial ability button: Update labels it from the saved race, and on mouse-over, when the saved
 * power points cover that race's cost, it sends the ability number and the cost to BattleSystem
 * and hides ActiveObj.
 */
using UnityEngine;

[System.Serializable]
public class Button_RacialAbility : MonoBehaviour
{
public GameObject BattleSystem;
public GameObject ActiveObj;
public UnityEngine.UI.Text ButtonText;
public int RaceType;
public int AbilityNum;
public string[] AbilityNames;
public float powerpoints;
public int[] AbilityPowerPointsRequired;
public virtual void Start()
{
}
public virtual void Update()
{
powerpoints = PlayerPrefs.GetFloat("PowerPoints");
RaceType = PlayerPrefs.GetInt("RaceType");
ButtonText.text = AbilityNames[RaceType];
}
public virtual void OnMouseOver()
{
// RaceType indexes both AbilityNames and AbilityPowerPointsRequired, so each array needs an entry
// for every race.
if(powerpoints >= AbilityPowerPointsRequired[RaceType])
{
BattleSystem.SendMessage("RACIAL_ABILITY", AbilityNum);
BattleSystem.SendMessage("RACIAL_POWERPOINTCOST", AbilityPowerPointsRequired[RaceType]);
ActiveObj.SetActive(false);
}
}
}
