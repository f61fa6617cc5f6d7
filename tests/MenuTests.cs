/*
 * Checks OnClick, CC_Select01 and ModifyCustomEXE by sending OnMouseOver or running frames, then
 * reading back prefs, the loaded scene and UI state. OnClick does different work depending on
 * which of its bool fields are set, and one instance can combine several of them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The menu button (OnClick), the race biography (CC_Select01) and the custom EXE (ModifyCustomEXE).
public class MenuTests : HostTest
{
    [Fact]
    public void CharacterCreationStoresTheStatsTheBattleReads()
    {
        var button = Add<OnClick>();
        button.cc = true;
        button.cc_setHP = 40;
        button.cc_setSTR = 3;
        button.cc_setCON = 4;
        button.cc_setAGI = 5;
        button.cc_setEquipAttkMod = 6;
        button.cc_setEquipDefMod = 7;
        button.cc_setplyerEquipCONMod = 8;
        PlayerPrefs.SetInt("ClassType", 3);
        // The click resets ClassType to 0, writes the HP to both the current and maximum HP keys,
        // and writes one float key for each stat and equipment modifier.
        button.SendMessage("OnMouseOver");
        Assert.Equal(0, PlayerPrefs.GetInt("ClassType"));
        Assert.Equal(40, PlayerPrefs.GetFloat("plyerHP"));
        Assert.Equal(40, PlayerPrefs.GetFloat("plyerMaxHP"));
        Assert.Equal(new[] { 3f, 4f, 5f, 6f, 7f, 8f }, new[] { "plyerSTR", "plyerCON", "plyerAGI",
            "equipAttkMod", "equipDefMod", "equipCONMod" }.Select(key => PlayerPrefs.GetFloat(key)));
    }

    [Fact]
    public void MenuButtonsLoadQuitSwitchObjectsAndStorePrefs()
    {
        var load = Add<OnClick>();
        load.loadlevel = true;
        load.quit = true;
        load.lvl = "Town";
        // With quit also set, the click only requests quit and the scene stays empty; once quit is
        // cleared, the same button loads Town.
        load.SendMessage("OnMouseOver");
        Assert.True(Application.quitRequested);
        Assert.Equal("", Scene);
        load.quit = false;
        load.SendMessage("OnMouseOver");
        Assert.Equal("Town", Scene);

        var file = Add<OnClick>();
        file.loadFile = true;
        PlayerPrefs.SetString("DungeonName", "Crypt");
        Frame();
        // loadFile loads the scene named in the DungeonName pref, here Crypt.
        file.SendMessage("OnMouseOver");
        Assert.Equal("Crypt", Scene);

        var switches = Add<OnClick>();
        switches.setActive = switches.setInactive = true;
        switches.activeObjs = new[] { Add<Text>().gameObject };
        switches.activeObjs[0].SetActive(false);
        switches.inactiveObjs = new[] { Add<Text>().gameObject };
        switches.setPlyerPrefsInt = true;
        switches.plyerPrefsName = new[] { "RaceType" };
        switches.plyerPrefsInt = new[] { 5 };
        // One click activates activeObjs, deactivates inactiveObjs and stores each plyerPrefsInt
        // under the name at the same index.
        switches.SendMessage("OnMouseOver");
        Assert.True(switches.activeObjs[0].activeSelf);
        Assert.False(switches.inactiveObjs[0].activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("RaceType"));

        switches.setPlyerPrefsFloat = true;
        switches.plyerPrefsFloat = new[] { 2.5f };
        // Float mode uses the same plyerPrefsName array, so RaceType also receives 2.5 as a float.
        switches.SendMessage("OnMouseOver");
        Assert.Equal(2.5f, PlayerPrefs.GetFloat("RaceType"));
    }

    [Fact]
    public void TheBiographyOfTheChosenRaceIsShown()
    {
        PlayerPrefs.SetInt("RaceType", 1);
        var select = Add<CC_Select01>();
        select.text = Add<Text>();
        select.biographyArt = new[] { Add<Text>().gameObject, Add<Text>().gameObject };
        select.biographyArt[1].SetActive(false);
        select.biographyTexts = new[] { "Human", "Tiefling" };
        // RaceType 1 selects index 1 in both biographyArt and biographyTexts.
        Frame();
        Assert.True(select.biographyArt[1].activeSelf);
        Assert.Equal("Tiefling", select.text.text);
    }

    [Fact]
    public void TheCustomExeTakesTheTypedNameAndShowsItsImage()
    {
        var exe = Add<ModifyCustomEXE>();
        exe.input = Add<InputField>();
        exe.EXEimage = Add<RawImage>();
        exe.allEXEtypes = new[] { new Texture2D(), new Texture2D() };
        exe.curEXEtype = 1;
        exe.input.text = "Mira";
        // One frame copies the typed text into EXE_Name and shows the texture at index curEXEtype.
        Frame();
        Assert.Equal("Mira", exe.EXE_Name);
        Assert.Same(exe.allEXEtypes[1], exe.EXEimage.texture);
    }
}
