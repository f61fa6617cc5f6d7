/*
 * Each frame, this script reads funds and food from PlayerPrefs and shows them, together with buy
 * and sell food labels priced for the current town. Start maps the saved curTileName to town_Id 0,
 * 1 or 2. Any other tile name leaves town_Id at its serialized value. town_Id indexes amount1_food
 * and amount_funds. obj is shown only while funds are at least 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class Trade_Tavern : MonoBehaviour
{
    public string curTileName;
    public int town_Id;
    public float funds, food;
    public Text fundsText, foodText, buyFoodText, sellFoodText;
    public GameObject obj;

    public float[] amount_Inn, amount_funds, amount1_food;
    // Start is called before the first frame update
    void Start()
    {
        funds = PlayerPrefs.GetFloat("funds");
        food = PlayerPrefs.GetFloat("food");
        curTileName = PlayerPrefs.GetString("curTileName");

        if (curTileName == "z1_start")
        {
            town_Id = 0;
        }
        if (curTileName == "LVL 04")
        {
            town_Id = 1;
        }
        if(curTileName == "LVL 07")
        {
            town_Id = 2;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Re-reading every frame keeps the labels in step with any script that changes these
        // PlayerPrefs keys.
        funds = PlayerPrefs.GetFloat("funds");
        food = PlayerPrefs.GetFloat("food");
        fundsText.text = string.Empty + funds;
        foodText.text = "Food: " + food;
        // Buy and sell show the same quantity and price, so each array needs at least town_Id + 1
        // entries. For example, town_Id 2 needs three.
        buyFoodText.text = "Buy " + amount1_food[town_Id] + " Food - " + amount_funds[town_Id] + "g";
        sellFoodText.text = "Sell " + amount1_food[town_Id] + " Food - " + amount_funds[town_Id] + "g";

        // The two checks together make 100 the exact threshold: 99.9 hides obj, and 100 shows it.
        if(funds >= 100)
        {
            obj.SetActive(true);
        }
        if(funds < 100)
        {
            obj.SetActive(false);
        }
    }
}
