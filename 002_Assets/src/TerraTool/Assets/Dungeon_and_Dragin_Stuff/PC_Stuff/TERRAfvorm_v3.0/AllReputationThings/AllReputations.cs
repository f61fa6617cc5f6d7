/*
 * Holds one ReputationTypes field for each named government and organization, grouped under the
 * two headings below, for the Inspector to set. It has no behaviour of its own, and Start and
 * Update are empty. Unity matches serialized values to fields by name, so renaming a field here
 * loses its stored value in scenes and prefabs.
 */
using UnityEngine;

public class AllReputations : MonoBehaviour
{
    //Governments:
    public ReputationTypes Adventius_Reputation;
    public ReputationTypes Chateth_Reputation;
    public ReputationTypes Luthano_Reputation;
    public ReputationTypes Yana_Reputation;
    public ReputationTypes AsVaraa_Reputation;

    public ReputationTypes ShadowBeings_Reputation;
    public ReputationTypes KatzCity_Reputation;
    public ReputationTypes EndlessCartel_Repuation;
    public ReputationTypes Ojins_Warriors_Reputation;
    public ReputationTypes Kivassh_Reputation;
    public ReputationTypes Syiish_Reputation;

    public ReputationTypes Arcavis_Humans_Reputations;

    public ReputationTypes NegalliansSand_Reputation;
    public ReputationTypes NegalliansVicarius_Reputation;
    public ReputationTypes NegalliansValestine_Reputation;
    public ReputationTypes Tovaalians_Reputation;
    public ReputationTypes Dielamayians_Reputation;

    //Organizations:
    public ReputationTypes Anceints_Reputation;

    public ReputationTypes Ogrezza_Reputation;
    public ReputationTypes Ashaaja_Reputation;
    public ReputationTypes Laviide_Reputation;
    public ReputationTypes Hychusa_Reputation;

    public ReputationTypes HolyDijallian_Reputation;
    public ReputationTypes WarDijallian_Reputation;
    public ReputationTypes BlueDijallian_Reputation;

    public ReputationTypes FireLords_Reputation;

    public ReputationTypes Mihjaa_Reputation;

    public ReputationTypes Rynataurs_Reputation;

    public ReputationTypes Gaada_Reputation;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
