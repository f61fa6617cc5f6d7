/*
 * Narrative list; NewConvo appends Narrative_DialogueTree[NarrativeNum] from the entry at
 * CurNarrative to scripted replies.
 */
using UnityEngine;
[System.Serializable]
public class EnumNarrativeResponses
{
    [System.Serializable]
    public struct data
    {
        public string NarrativeName;
        public int narrativeNum;

        public string[] all_phrases;
        public string[] Narrative_DialogueTree;
    }
    public data[] All_Narratives = new data[0];
}
