/*
 * Named command entries, each listing cmdInputString values that NewConvo compares its built
 * command string against.
 */
using UnityEngine;
[System.Serializable]
public class EnumCommandInputs
{
    [System.Serializable]
    public struct data
    {

        public string commandName;
        public string[] cmdInputString;
    }
    public data[] commandInputs = new data[0];
}
