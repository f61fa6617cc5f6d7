/*
 * On mouse-over, sends one battle message for each enabled flag to BattleScript. The flags are
 * checked independently, so several set flags send several messages in this order.
 */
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
if(BaseAttk)
{
BattleScript.SendMessage("PlyerAttking_Base");
}
if(Retreat)
{
BattleScript.SendMessage("Retreat");
}
if(Skill_01)
{
BattleScript.SendMessage("SKILL_01");
}
if(Skill_02)
{
BattleScript.SendMessage("SKILL_02");
}
}
}
