/*
 * Serializable faction list, each entry with name, settlement count, owned settlements and
 * population values; FactionHolder starts with one default entry.
 */
using UnityEngine;
[System.Serializable]
public class FactionScript {

    [System.Serializable]
    public struct data {
        public string FactionName;

        public float SettlementsNum;
        public SettlementName[] SettlementsOwned;


        public EnumPopulation populationvalues;
    };

    public data[] FactionHolder = new data[1];
}
