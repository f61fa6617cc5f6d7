/*
 * Each frame shows the LockedDoorTextures or UnlockedDoorTextures entry at dungeonNum on
 * objTexture, depending on isLocked, so both arrays need an entry for each dungeonNum used.
 */
using UnityEngine;
using UnityEngine.UI;

public class DungeonLockedRoom : MonoBehaviour
{
    public int dungeonNum;
    public string roomName;
    public bool isLocked;
    public Texture[] LockedDoorTextures;
    public Texture[] UnlockedDoorTextures;
    public RawImage objTexture;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isLocked)
        {
            objTexture.texture = LockedDoorTextures[dungeonNum];
        }

        if (!isLocked)
        {
            objTexture.texture = UnlockedDoorTextures[dungeonNum];
        }
    }
}
