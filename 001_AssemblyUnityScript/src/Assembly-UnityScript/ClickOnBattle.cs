using UnityEngine;

[System.Serializable]
public class ClickOnBattle : MonoBehaviour
{
public GameObject BattleScript;
public bool BaseAttk;
public bool Skill_01;
public bool Skill_02;
public bool Retreat;
public virtual void OnMouseOver()
{
var other = true;if(BaseAttk == other)
{
BattleScript.SendMessage("PlyerAttking_Base");
}
if(Retreat == other)
{
BattleScript.SendMessage("Retreat");
}
if(Skill_01 == other)
{
BattleScript.SendMessage("SKILL_01");
}
if(Skill_02 == other)
{
BattleScript.SendMessage("SKILL_02");
}
}
}
