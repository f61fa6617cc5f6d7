/*
 * Shows the stored day and month as "day:month:AMII", rereading both from PlayerPrefs every frame
 * so changes made elsewhere appear at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class DATE_Text : MonoBehaviour
{
    public Text dateholder;
    public float day;
    public float month;

    public bool newMonth;

    // Use this for initialization
    void Start()
    {
        day = PlayerPrefs.GetFloat("day");
        month = PlayerPrefs.GetFloat("month");
    }

    // Update is called once per frame
    void Update()
    {
        day = PlayerPrefs.GetFloat("day");
        month = PlayerPrefs.GetFloat("month");

        // With newMonth set, 44 days roll into one month and both are saved: day 47 of month 2
        // becomes day 3 of month 3.
        if (day >= 44f && newMonth)
        {
            month += 1;
            day -= 44f;

            PlayerPrefs.SetFloat("day", day);
            PlayerPrefs.SetFloat("month", month);
        }

        // A negative day is shown as 0 but not saved.
        if (day <= 0)
        {
            day = 0;
        }

        dateholder.text = day + ":" + month + ":AMII";
    }
}
