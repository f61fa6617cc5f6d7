/*
 * Town shop and inn actions. Update maps the current tile name from PlayerPrefs to a town index.
 * On mouse-over, each enabled purchase or sale is checked against current funds or food and
 * applied with that town's amounts, and all four stock values are then written back.
 */
using UnityEngine;

[System.Serializable]
public class deFunds : MonoBehaviour
{
public string curTileName;
public string[] allTowns;
public int town_Id;
public bool useInn;
public bool buyFood;
public bool SellFood;
public bool buyPotions;
public bool buySpear;
public float funds;
public float food;
public float potions;
public float spear;
public float[] amount_Inn;
public float[] amount_funds;
public float[] amount1_food;
public float[] amount_potions;
public float[] amount_spear;
public virtual void Update()
{
curTileName = PlayerPrefs.GetString("curTileName");
// Tile names that match none of these keep the previous town_Id, which starts at the serialized
// value.
if(curTileName == "z1_start")
{
town_Id = 0;
}
if(curTileName == "LVL 04")
{
town_Id = 1;
}
if(curTileName == "LVL 07")
{
town_Id = 2;
}
}
public virtual void OnMouseOver()
{
funds = PlayerPrefs.GetFloat("funds");
food = PlayerPrefs.GetFloat("food");
potions = PlayerPrefs.GetFloat("potions");
spear = PlayerPrefs.GetFloat("slayers-spear");
// Each check uses the funds left after earlier purchases in this same call: with funds 10, an inn
// cost of 6 and amount_funds 6, only the inn is paid for.
if(useInn && funds >= amount_Inn[town_Id])
{
funds -= amount_Inn[town_Id];
PlayerPrefs.SetFloat("curplayerHealth", 1000);
}
if(buyFood && funds >= amount_funds[town_Id])
{
funds -= amount_funds[town_Id];
food += amount1_food[town_Id];
}
if(buyPotions && funds >= amount_funds[town_Id])
{
funds -= amount_funds[town_Id];
potions += amount_potions[town_Id];
}
if(SellFood && food >= amount1_food[town_Id])
{
funds += amount_funds[town_Id];
food -= amount1_food[town_Id];
}
if(buySpear && funds >= amount_funds[town_Id])
{
funds -= amount_funds[town_Id];
spear += amount_spear[town_Id];
}
PlayerPrefs.SetFloat("slayers-spear", spear);
PlayerPrefs.SetFloat("funds", funds);
PlayerPrefs.SetFloat("food", food);
PlayerPrefs.SetFloat("potions", potions);
Debug.Log("food:" + food);
Debug.Log("funds:" + funds);
Debug.Log("slayers-spear:" + spear);
}
}
