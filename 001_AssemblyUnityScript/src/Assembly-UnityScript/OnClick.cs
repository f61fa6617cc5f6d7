/*
 * Mouse-over action for menu objects. Depending on which flags are set, it loads a named scene or
 * the saved dungeon, quits, writes character-creation stats to PlayerPrefs, toggles object lists,
 * and writes named int or float preferences. The flags are independent, so several actions can run
 * in one call, in the order written.
 */
using UnityEngine;

[System.Serializable]
public class OnClick : MonoBehaviour
{
public string lvl;
public bool quit;
public bool loadlevel;
public bool isTrigger;
public bool PlyerinTrigger;
public bool setActive;
public bool setInactive;
public bool setPlyerPrefsInt;
public bool setPlyerPrefsFloat;
public GameObject[] activeObjs;
public GameObject[] inactiveObjs;
public string[] plyerPrefsName;
public int[] plyerPrefsInt;
public float[] plyerPrefsFloat;
public bool loadFile;
public string savelevel;
public bool cc;
public float cc_setHP;
public float cc_setSTR;
public float cc_setAGI;
public float cc_setCON;
public float cc_setINT;
public float cc_setLCK;
public float cc_setEquipAttkMod;
public float cc_setEquipDefMod;
public float cc_setplyerEquipCONMod;
public virtual void Update()
{
// The saved dungeon name is refreshed every frame, so loadFile loads the current value.
savelevel = PlayerPrefs.GetString("DungeonName");
}
public virtual void OnMouseOver()
{
// quit takes precedence over loadlevel.
if(!quit && loadlevel)
{
Application.LoadLevel(lvl);
}
if(quit)
{
Application.Quit();
}
if(loadFile)
{
Application.LoadLevel(savelevel);
}
if(cc)
{
PlayerPrefs.SetInt("ClassType", 0);
PlayerPrefs.SetFloat("plyerHP", cc_setHP);
PlayerPrefs.SetFloat("plyerMaxHP", cc_setHP);
PlayerPrefs.SetFloat("plyerSTR", cc_setSTR);
PlayerPrefs.SetFloat("plyerCON", cc_setCON);
PlayerPrefs.SetFloat("plyerAGI", cc_setAGI);
PlayerPrefs.SetFloat("equipAttkMod", cc_setEquipAttkMod);
PlayerPrefs.SetFloat("equipDefMod", cc_setEquipDefMod);
PlayerPrefs.SetFloat("equipCONMod", cc_setplyerEquipCONMod);
}

if(setActive)
{
var i = 0;for(; i < activeObjs.Length; i++)
{
activeObjs[i].SetActive(true);
}

if(i > activeObjs.Length)
{
i = 0;
}
}
if(setInactive)
{
var j = 0;for(; j < inactiveObjs.Length; j++)
{
inactiveObjs[j].SetActive(false);
}

if(j > inactiveObjs.Length)
{
j = 0;
}
}
if(setPlyerPrefsInt)
{
// plyerPrefsName is paired index by index with plyerPrefsInt here and with plyerPrefsFloat below,
// so each value array must be at least as long as the name array.
var k = 0;for(; k < plyerPrefsName.Length; k++)
{
PlayerPrefs.SetInt(plyerPrefsName[k], plyerPrefsInt[k]);
}

if(k > plyerPrefsName.Length)
{
k = 0;
}
}
if(setPlyerPrefsFloat)
{
var l = 0;for(; l < plyerPrefsName.Length; l++)
{
PlayerPrefs.SetFloat(plyerPrefsName[l], plyerPrefsFloat[l]);
}

if(l > plyerPrefsName.Length)
{
l = 0;
}
}
}
}
