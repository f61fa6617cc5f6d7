/*
 * Serializable table of known NPCs, one entry each with name, relationship value, what is known of
 * them and an isSelf flag.
 */
using UnityEngine;
[System.Serializable]
public class NPC_Index
{
    [System.Serializable]
    public struct data
    {
        public string NPC_Name;
        public bool isSelf;
        public float relationship_to_NPC;
        public bool npc_location_known;
        public bool npc_desires_known;

        public string[] NPC_relationships_known;
        public string NPC_desires;
    }
    public data[] NPC_database = new data[0];
}
