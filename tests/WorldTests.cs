/*
 * Tests the zone map and travel between its tiles, the roaming boss, the map sprite, the calendar
 * and the touch camera. Tiles are built on the x axis with colliders. A click is simulated by
 * placing the mouse with PointAt and adding a button release, which the host clears after one
 * frame. A tile lists in other_targets the tiles it can be reached from, and a move writes the new
 * tile to curTileName and moves the day pref forward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Zone-map travel (ZONEMAP_TILES, ZONEMAP_PLAYER, ZONEMAP), ZONEMAP_ROAMINGBOSS, ZMAPplyer, DATE_Text and WCamMobile.
public class WorldTests : HostTest
{
    // The main camera at the origin: 60 screen pixels to a world unit, the screen centre at (400, 300).
    static void PointAt(float x, float y) => Input.mousePosition = new Vector3(400 + x * 60, 300 + y * 60, 0);

    /// <summary>
    /// Tags the object MainCamera and places it at z -10, matching the origin camera that PointAt
    /// assumes.
    /// </summary>
    static Camera MapCamera(GameObject go)
    {
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0, 0, -10);
        return go.AddComponent<Camera>();
    }

    /// <summary>
    /// Places a tile tagged zonemap_tiles at (x, 0) with a collider for clicks; its level name is
    /// the object's name plus " level".
    /// </summary>
    static ZONEMAP_TILES Tile(GameObject go, float x, params Transform[] next)
    {
        go.tag = "zonemap_tiles";
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<BoxCollider2D>();
        var tile = go.AddComponent<ZONEMAP_TILES>();
        tile.other_targets = next;
        tile.lvl = go.name + " level";
        return tile;
    }

    [Fact]
    public void ClickingANeighbouringTileTravelsThereAndTheCurrentTileEntersIt()
    {
        MapCamera(Add<Text>("Camera").gameObject);
        var start = Tile(Add<Text>("z1_start").gameObject, 0);
        var forest = Tile(Add<Text>("Forest").gameObject, 2, start.transform);
        Tile(Add<Text>("Peak").gameObject, 4, forest.transform);
        forest.setPrefsString = true;
        forest.PrefsName = "DungeonName";
        forest.PrefsString = "Forest";
        var player = Add<ZONEMAP_PLAYER>("Player");
        var map = Add<ZONEMAP>();
        Begin();
        // Starting sets the current tile to z1_start, the start tile's name.
        Assert.Equal("z1_start", PlayerPrefs.GetString("curTileName"));

        // Peak at x 4 lists only Forest, so a click from z1_start must not move the player, though
        // the map has still found all three tagged tiles.
        PointAt(4, 0);
        Input.mouseReleased.Add(0);
        Frame();
        Assert.Equal("z1_start", PlayerPrefs.GetString("curTileName"));
        Assert.Equal(3, map.allzonemaptiles.Length);

        // y 0.4 is still inside Forest's collider, and Forest lists z1_start, so the move succeeds
        // and day becomes 1.
        PointAt(2, 0.4f);
        Input.mouseReleased.Add(0);
        Frame();
        Assert.Equal("Forest", PlayerPrefs.GetString("curTileName"));
        Assert.Equal(1, PlayerPrefs.GetFloat("day"));
        // The player marker reaches the tile on the following frame, and no level loads yet.
        Frame();
        Assert.Equal(new Vector3(2, 0, 0), player.transform.position);
        Assert.Equal("", Scene);

        // Clicking the current tile again enters it: DungeonName is stored, the tile's level loads
        // and the day does not change.
        Input.mouseReleased.Add(0);
        Frame();
        Assert.Equal("Forest", PlayerPrefs.GetString("DungeonName"));
        Assert.Equal("Forest level", Scene);
        Assert.Equal(1, PlayerPrefs.GetFloat("day"));
    }

    [Fact]
    public void AnEncounterTileLoadsAnyOfItsEncounterLevels()
    {
        var loaded = new HashSet<string>();
        // Each run builds fresh objects outside the host's list and sends Update to the tile
        // alone; across the 40 runs, both Encounterlvls must have been loaded.
        for (var i = 0; i < 40; i++)
        {
            PlayerPrefs.SetString("curTileName", "z1_start");
            MapCamera(new GameObject("Camera"));
            var tile = Tile(new GameObject("Wilds"), 2, new GameObject("z1_start").transform);
            tile.isEncounter = true;
            tile.Encounterlvls = new[] { "Wolves", "Bandits" };
            PointAt(2, 0);
            Input.mouseReleased.Add(0);
            tile.SendMessage("Update");
            // Each run starts from cleared prefs, and an encounter move must leave day at 2.
            Assert.Equal(2, PlayerPrefs.GetFloat("day"));
            PlayerPrefs.DeleteAll();
            loaded.Add(Scene);
        }
        Assert.Equal(new HashSet<string> { "Wolves", "Bandits" }, loaded);
    }

    [Fact]
    public void TheRoamingBossStandsOnItsSavedOrStartTile()
    {
        var swamp = Add<Text>("Swamp").transform;
        swamp.position = new Vector3(1, 2, 0);
        var hill = Add<Text>("Hill").transform;
        hill.position = new Vector3(5, 5, 0);
        var boss = Add<ZONEMAP_ROAMINGBOSS>();
        // With no saved tile, id 1 picks idStarts[1], Swamp, and stores the choice under
        // curTileName1.
        boss.id = 1;
        boss.idStarts = new[] { "Hill", "Swamp" };
        Begin();
        Assert.Equal("Swamp", PlayerPrefs.GetString("curTileName1"));
        Assert.Equal(swamp.position, boss.transform.position);
        // A new saved tile moves the boss to that object's position on the next frame.
        PlayerPrefs.SetString("curTileName1", "Hill");
        Frame();
        Assert.Equal(hill.position, boss.transform.position);
    }

    [Fact]
    public void TheMapShowsTheSpriteOfTheChosenRace()
    {
        // RaceType 1 activates allPlyerSprites[1].
        PlayerPrefs.SetInt("RaceType", 1);
        var sprite = Add<ZMAPplyer>();
        sprite.allPlyerSprites = new[] { Add<Text>().gameObject, Add<Text>().gameObject };
        sprite.allPlyerSprites[1].SetActive(false);
        Begin();
        Frame();
        Assert.True(sprite.allPlyerSprites[1].activeSelf);
    }

    [Fact]
    public void TheCalendarRollsFortyFourDaysIntoANewMonth()
    {
        PlayerPrefs.SetFloat("day", 50);
        PlayerPrefs.SetFloat("month", 1);
        var date = Add<DATE_Text>();
        date.dateholder = Add<Text>();
        Begin();
        Frame();
        Assert.Equal("50:1:AMII", date.dateholder.text);
        // newMonth takes 44 days off and adds a month: day 50 becomes 6, month 1 becomes 2, and
        // the new day is saved.
        date.newMonth = true;
        Frame();
        Assert.Equal("6:2:AMII", date.dateholder.text);
        Assert.Equal(6, PlayerPrefs.GetFloat("day"));
    }

    [Fact]
    public void TheMapCameraCentresPansZoomsAndKeepsToItsBorders()
    {
        Add<Text>("Hero", "Player").transform.position = new Vector3(3, 4, 0);
        var cam = Add<WCamMobile>();
        var lens = cam.gameObject.AddComponent<Camera>();
        cam.start = cam.hasBorders = true;
        cam.viewsize = 5;
        cam.viewspeed = 10;
        cam.minView = 2;
        cam.maxView = 8;
        cam.minX = cam.minY = -10;
        cam.maxX = cam.maxY = 10;
        Time.deltaTime = 0.1f;
        // With start set, the first frame centres the camera on the hero at (3, 4) with z 0.
        Frame();
        Assert.Equal(new Vector3(3, 4, 0), cam.transform.position);

        Input.mouseHeld.Add(0);
        Input.touchCount = 1;
        // The camera moves against the drag: a delta of (10, −20) moves it by (−1, +2), from (3,
        // 4) to (2, 6).
        Input.touchDelta = new Vector2(10, -20);
        Frame();
        Assert.Equal(new Vector3(2, 6, 0), cam.transform.position);
        // A drag of −1000 would push x far to the right, but the border caps it at maxX 10.
        Input.touchDelta = new Vector2(-1000, 0);
        Frame();
        Assert.Equal(new Vector3(10, 6, 0), cam.transform.position);
        // Releasing the touch leaves the camera where it is.
        Input.mouseHeld.Clear();
        Input.touchCount = 0;
        Frame();
        Assert.Equal(new Vector3(10, 6, 0), cam.transform.position);

        // The mouse held with no touch (a desktop): no pan, and the zoom goes on.
        Input.mouseHeld.Add(0);
        // A scroll of +1 must leave orthographicSize at minView 2, and a scroll of −1 at maxView
        // 8.
        Input.scrollWheel = 1;
        Frame();
        Assert.Equal(2, lens.orthographicSize);
        Input.scrollWheel = -1;
        Frame();
        Assert.Equal(8, lens.orthographicSize);
    }
}
