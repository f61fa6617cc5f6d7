/*
 * Selects music for a scene: in Awake and again in Start it finds the object tagged MusicMain and
 * requests clip musicNum, and when restart is set it also asks that object to replay.
 */
using UnityEngine;

[System.Serializable]
public class MusicSub : MonoBehaviour
{
public float musicNum;
public GameObject MusicMain;
public bool restart;
public virtual void Awake()
{
MusicMain = GameObject.FindWithTag("MusicMain");
MusicMain.SendMessage("changeClip", musicNum);
}
public virtual void Start()
{
MusicMain = GameObject.FindWithTag("MusicMain");
MusicMain.SendMessage("changeClip", musicNum);
if(restart)
{
MusicMain.SendMessage("restarts");
}
}
public virtual void Update()
{
}
}
