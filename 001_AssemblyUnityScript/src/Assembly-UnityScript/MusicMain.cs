/*
 * Music player kept across scene loads. Other objects request a clip index through changeClip or a
 * replay through restarts. Both set restart, which Update handles by assigning music[musicNum] and
 * playing it unless muted. The M key toggles mute, and a 0.1 second timer limits how fast it can
 * toggle.
 */
using UnityEngine;

[System.Serializable]
public class MusicMain : MonoBehaviour
{
public bool restart;
public float musicNum;
public AudioClip[] music;
public bool noMusic;
public bool setVolumes = true;
public float volume;
public float setVolume;
public float timer;
public virtual void Awake()
{
DontDestroyOnLoad(gameObject);
}
public virtual void Start()
{
}
public virtual void Update()
{
timer -= Time.deltaTime;
// The timer is clamped at zero so the M-key checks treat it as ready.
if(timer <= 0)
{
timer = 0;
}

AudioSource audio = GetComponent<AudioSource>();
if(restart)
{
audio.clip = music[(int)musicNum];
if(!noMusic)
{
audio.Play();
}

restart = false;
}
if(Input.GetKeyUp(KeyCode.M) && !noMusic && timer <= 0)
{
audio.Stop();
Debug.Log("Stopping music");
noMusic = true;
timer = 0.1f;
}

if(Input.GetKeyUp(KeyCode.M) && noMusic && timer <= 0)
{
audio.Play();
Debug.Log("Playing Music");
noMusic = false;
timer = 0.1f;
}
}
public virtual void changeClip(float clipNum)
{
if(musicNum != clipNum)
{
AudioSource audio = GetComponent<AudioSource>();
audio.Stop();
audio.clip = music[(int)musicNum];
audio.Play();
musicNum = clipNum;
restart = true;
}
}
public virtual void restarts()
{
restart = true;
// Uses full volume 1 when no setVolume has been saved.
setVolume = PlayerPrefs.GetFloat("setVolume", 1);
GetComponent<AudioSource>().volume = setVolume;
}
}
