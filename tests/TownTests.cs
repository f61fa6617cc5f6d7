/*
 * Tests shop buttons and the tavern board, whose prices come from arrays indexed by the town of
 * the current tile. Each Shop builds a deFunds with three entries per price array and switches on
 * one purchase or sale. The tests run a frame after setting curTileName and before clicking.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The town shop (deFunds) and the tavern board (Trade_Tavern), priced by the town of "curTileName".
public class TownTests : HostTest
{
    /// <summary>
    /// The tests read entry i of each array as the price or amount for town i.
    /// </summary>
    deFunds Shop()
    {
        var shop = Add<deFunds>();
        shop.amount_funds = new[] { 10f, 20f, 30f };
        shop.amount_Inn = new[] { 5f, 15f, 25f };
        shop.amount_potions = new[] { 1f, 2f, 3f };
        shop.amount1_food = new[] { 3f, 4f, 5f };
        shop.amount_spear = new[] { 1f, 1f, 1f };
        return shop;
    }

    [Fact]
    public void TheShopSellsAtTheTownsPricesWhileFundsLast()
    {
        var potions = Shop();
        potions.buyPotions = true;
        var inn = Shop();
        inn.useInn = true;
        var sell = Shop();
        sell.SellFood = true;
        PlayerPrefs.SetString("curTileName", "LVL 04");
        PlayerPrefs.SetFloat("funds", 50);
        Frame();

        // LVL 04 is town 1. Potions cost amount_funds[1], 20, and give amount_potions[1], 2, so
        // funds go from 50 to 30. The inn then costs amount_Inn[1], 15, taking funds from 30 to 15
        // and setting health to 1000.
        potions.SendMessage("OnMouseOver");
        Assert.Equal(30, PlayerPrefs.GetFloat("funds"));
        Assert.Equal(2, PlayerPrefs.GetFloat("potions"));
        inn.SendMessage("OnMouseOver");
        Assert.Equal(15, PlayerPrefs.GetFloat("funds"));
        Assert.Equal(1000, PlayerPrefs.GetFloat("curplayerHealth"));

        // With 15 funds against a price of 20, the purchase does nothing.
        potions.SendMessage("OnMouseOver");
        Assert.Equal(15, PlayerPrefs.GetFloat("funds"));
        Assert.Equal(2, PlayerPrefs.GetFloat("potions"));

        // Selling needs food: with none, funds stay the same; with 4 food, which is
        // amount1_food[1], the sale pays 20 and takes all four.
        sell.SendMessage("OnMouseOver");
        Assert.Equal(15, PlayerPrefs.GetFloat("funds"));
        PlayerPrefs.SetFloat("food", 4);
        sell.SendMessage("OnMouseOver");
        Assert.Equal(35, PlayerPrefs.GetFloat("funds"));
        Assert.Equal(0, PlayerPrefs.GetFloat("food"));

        // An inn dearer than the goods and than the funds: no rest.
        inn.amount_Inn[1] = 40;
        PlayerPrefs.SetFloat("curplayerHealth", 1);
        inn.SendMessage("OnMouseOver");
        Assert.Equal(35, PlayerPrefs.GetFloat("funds"));
        Assert.Equal(1, PlayerPrefs.GetFloat("curplayerHealth"));
    }

    [Fact]
    public void EachTownTileHasItsOwnPricesForFoodAndSpears()
    {
        var food = Shop();
        food.buyFood = true;
        var spear = Shop();
        spear.buySpear = true;
        PlayerPrefs.SetFloat("funds", 100);
        // z1_start must map to town 0 and LVL 07 to town 2, and town_Id is read after a frame.
        foreach (var (tile, town) in new[] { ("z1_start", 0), ("LVL 07", 2) })
        {
            PlayerPrefs.SetString("curTileName", tile);
            Frame();
            Assert.Equal(town, food.town_Id);
        }
        food.SendMessage("OnMouseOver");
        spear.SendMessage("OnMouseOver");
        // In town 2 each purchase costs 30, which is amount_funds[2]: 100 − 60 leaves 40, with 5
        // food from amount1_food[2] and one spear from amount_spear[2].
        Assert.Equal(100 - 30 - 30, PlayerPrefs.GetFloat("funds"));
        Assert.Equal(5, PlayerPrefs.GetFloat("food"));
        Assert.Equal(1, PlayerPrefs.GetFloat("slayers-spear"));
    }

    [Fact]
    public void TheTavernBoardShowsFundsFoodAndPrices()
    {
        PlayerPrefs.SetString("curTileName", "LVL 07");
        PlayerPrefs.SetFloat("funds", 120);
        PlayerPrefs.SetFloat("food", 7);
        var tavern = Add<Trade_Tavern>();
        tavern.fundsText = Add<Text>();
        tavern.foodText = Add<Text>();
        tavern.buyFoodText = Add<Text>();
        tavern.sellFoodText = Add<Text>();
        tavern.obj = Add<Text>().gameObject;
        tavern.amount_funds = new[] { 10f, 20f, 30f };
        tavern.amount1_food = new[] { 3f, 4f, 5f };
        Begin();
        Frame();
        // Town 2 prices give "Buy 5 Food - 30g" and the same for selling; obj is shown with 120
        // funds and hidden once funds drop to 99.
        Assert.Equal("120", tavern.fundsText.text);
        Assert.Equal("Food: 7", tavern.foodText.text);
        Assert.Equal("Buy 5 Food - 30g", tavern.buyFoodText.text);
        Assert.Equal("Sell 5 Food - 30g", tavern.sellFoodText.text);
        Assert.True(tavern.obj.activeSelf);

        PlayerPrefs.SetFloat("funds", 99);
        Frame();
        Assert.False(tavern.obj.activeSelf);
    }
}
