/*
 * Reads the system clock each frame and turns it into display state: a 12-hour clock with AM or
 * PM, a text time, a Weekday and a StateOfDay, then sets every object in allObjs active.
 */
using UnityEngine;

[System.Serializable]
public class TimeActives : MonoBehaviour {
    public System.DateTime now;
    public string time;
    int hour;


    public Weekday DayState00;
    public meridiem DayState01;
    public StateOfDay DayState02;

    public GameObject[] allObjs;
	// Use this for initialization
	void Start () {
	}

    // Update is called once per frame
    void Update() {
        now = System.DateTime.Now;

        // Hours 12 to 23 become 0 to 11 PM, so noon shows as 0 PM and midnight as 0 AM.
        if (now.Hour >= 12)
        {
            this.hour = now.Hour - 12;
            DayState01 = meridiem.PM;
        }

        else
        {
            this.hour = now.Hour;
            DayState01 = meridiem.AM;
        }

        if (DayState01 == meridiem.PM)
        {
            // Fields are not zero-padded: 14:05:09 on a Tuesday, March 3, gives "3/3 Tuesday --
            // 2:5:9 PM".
            time = now.Month + "/" + now.Day + " " + now.DayOfWeek + " -- " + hour + ":" + now.Minute + ":" + now.Second + " PM";
        }

        else
        {
            this.time = now.Month + "/" + now.Day + " " + now.DayOfWeek + " -- " + hour + ":" + now.Minute + ":" + now.Second + " AM";
        }

        // Copies System.DayOfWeek into the project's Weekday value, one check per day.
        if (now.DayOfWeek == System.DayOfWeek.Monday)
        {
            DayState00 = Weekday.Monday;
        }

        if (now.DayOfWeek == System.DayOfWeek.Tuesday)
        {
            DayState00 = Weekday.Tuesday;
        }

        if (now.DayOfWeek == System.DayOfWeek.Wednesday)
        {
            DayState00 = Weekday.Wednesday;
        }

        if (now.DayOfWeek == System.DayOfWeek.Thursday)
        {
            DayState00 = Weekday.Thursday;
        }

        if (now.DayOfWeek == System.DayOfWeek.Friday)
        {
            DayState00 = Weekday.Friday;
        }

        if (now.DayOfWeek == System.DayOfWeek.Saturday)
        {
            DayState00 = Weekday.Saturaday;
        }

        if (now.DayOfWeek == System.DayOfWeek.Sunday)
        {
            DayState00 = Weekday.Sunday;
        }


        // AM hours 0 to 6 (00:00 to 06:59) are Night and 7 to 11 are Morning.
        if(DayState01 == meridiem.AM)
        {
            if(hour <= 6)
            {
                DayState02 = StateOfDay.Night;
            }

            if(hour > 6)
            {
                DayState02 = StateOfDay.Morning;
            }
        }

        // PM hours 0 to 7 (12:00 to 19:59) are Evening and 8 to 11 (20:00 to 23:59) are Night.
        if (DayState01 == meridiem.PM)
        {
            if (hour <= 7)
            {
                DayState02 = StateOfDay.Evening;
            }

            if (hour > 7)
            {
                DayState02 = StateOfDay.Night;
            }
        }


        // Runs each frame whatever the computed states, so anything else that turns these objects
        // off is undone on the next frame.
        for (int i = 0; i < allObjs.Length; i++)
        { 
            allObjs[i].SetActive(true);
        }
	}
}
