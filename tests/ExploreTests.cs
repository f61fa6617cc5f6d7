/*
 * Drives exploration components through the host's frame loop and checks what they do to
 * rigidbodies, transforms, prefs, the loaded scene and object activity. Each test builds its
 * objects with Add and sets their public fields directly. It then either calls Begin and Frame, or
 * sends a trigger or Update message straight to one component. Trigger callbacks get their
 * collider as the SendMessage argument, so no physics runs. Player builds the hero that the
 * trigger, walk and camera tests look for: tagged Player, with a collider and a Rigidbody2D.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// MouseMove, WCam, Trigger2D, Trig_Vaccum, RandomTriggerEncounter, DungeonLockedRoom,
// IntActives, SetJntBoolFloat, TimeActives.
public class ExploreTests : HostTest
{
    /// <summary>
    /// The tag and the body matter here: the trigger tests expect only a Player-tagged collider to
    /// act, and the walk and push tests read this body's velocity.
    /// </summary>
    GameObject Player()
    {
        var player = Add<BoxCollider2D>("Hero", "Player").gameObject;
        player.AddComponent<Rigidbody2D>();
        return player;
    }

    [Fact]
    public void TheHeroFacesTheMouseAndWalksTowardItWhilePressed()
    {
        var cam = Add<Camera>("Camera", "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        // With race and class both stored as 1, the test expects the sprite holder and idle sprite
        // at index 1 to be used.
        PlayerPrefs.SetInt("RaceType", 1);
        PlayerPrefs.SetInt("ClassType", 1);
        var walk = Player().AddComponent<MouseMove>();
        walk.Player = walk.transform;
        walk.rigi = walk.GetComponent<Rigidbody2D>();
        walk.AllPlySpritesHolder = new[] { Add<SpriteRenderer>().gameObject, Add<SpriteRenderer>().gameObject };
        walk.TF_DidleSprites = new[] { new Sprite(), new Sprite() };
        walk.TF_UidleSprites = new[] { new Sprite(), new Sprite() };
        walk.constantSpeed = 1;
        // The mouse sits 120 pixels left of and 180 above the screen centre (400, 300), so the
        // hero must face up with a flipped sprite.
        Input.mousePosition = new Vector3(400 - 120, 300 + 180, 0);
        Frame(2);
        var sprite = walk.AllPlySpritesHolder[1].GetComponent<SpriteRenderer>();
        Assert.Same(walk.TF_UidleSprites[1], sprite.sprite);
        Assert.True(sprite.flipX);

        Input.mouseHeld.Add(0);
        Frame();
        // The expected x is -0.8, from -2 × 20 × the host's 0.02 deltaTime, while y must be
        // exactly 1.
        Assert.Equal(-2 * 20 * 0.02f, walk.rigi.velocity.x, 4);
        Assert.Equal(1, walk.rigi.velocity.y);
        Input.mouseHeld.Clear();
        // The button release clears the held state, and the host drops releases after one frame;
        // the velocity must be back to zero on that frame.
        Input.mouseReleased.Add(0);
        Frame();
        Assert.Equal(new Vector2(0, 0), walk.rigi.velocity);
    }

    [Fact]
    public void TheFollowCameraEasesTowardTheHeroWithinItsBorders()
    {
        // The camera starts at the origin and the hero at (10, 2); with borders on, the target x
        // is capped at maxX 8.
        Player().transform.position = new Vector3(10, 2, 0);
        var cam = Add<WCam>();
        cam.transform.position = new Vector3(0, 0, -10);
        cam.camera_transition_speed = 0.5f;
        cam.hasBorders = true;
        cam.maxX = cam.maxY = 8;
        Begin();
        Frame();
        // Each frame covers half the remaining way: x goes 0→4 toward 8 and y 0→1 toward 2, then
        // 4→6 and 1→1.5, while z stays at -10.
        Assert.Equal(new Vector3(4, 1, -10), cam.transform.position);
        Frame();
        Assert.Equal(new Vector3(6, 1.5f, -10), cam.transform.position);
    }

    [Fact]
    public void ALevelTriggerLoadsOnlyForTheHero()
    {
        var trigger = Add<Trigger2D>();
        trigger.loadlevel = trigger.PlyPrefsString = true;
        trigger.level = "Crypt";
        trigger.PrefName = "DungeonName";
        trigger.PrefString = "Crypt";
        // A collider named Rock with the default Untagged tag must neither load the level nor
        // write the pref, so the scene keeps the host's empty start name.
        trigger.SendMessage("OnTriggerStay2D", Add<BoxCollider2D>("Rock"));
        Assert.Equal("", Scene);
        Assert.Equal("", PlayerPrefs.GetString("DungeonName"));
        trigger.SendMessage("OnTriggerStay2D", Player().GetComponent<Collider2D>());
        Assert.Equal("Crypt", PlayerPrefs.GetString("DungeonName"));
        Assert.Equal("Crypt", Scene);
    }

    [Fact]
    public void APushZoneSetsTheHerosVelocity()
    {
        var zone = Add<Trig_Vaccum>();
        zone.X_force = 3;
        zone.Y_force = -1;
        var hero = Player();
        // The hero's body starts still, and afterwards its velocity must equal (X_force, Y_force).
        zone.SendMessage("OnTriggerStay2D", hero.GetComponent<Collider2D>());
        Assert.Equal(new Vector2(3, -1), hero.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void AnEncounterAreaRollsEachTimerAndLoadsAnEncounter()
    {
        var hero = Player();
        hero.transform.position = new Vector3(5, 6, 0);
        var area = Add<RandomTriggerEncounter>();
        area.encounters = new[] { "Wolves", "Bandits" };
        area.activeNum = 10;
        area.maxTimer = 1;
        Begin();
        // With activeNum 10, the first stay must leave the area inactive and its timer at maxTimer
        // 1.
        area.SendMessage("OnTriggerStay2D", hero.GetComponent<Collider2D>());
        Assert.False(area.active);
        Assert.Equal(1, area.timer);

        // Once activeNum is 0 and the timer has run out, the next stay must lead to one of the
        // encounter scenes by the end of the following frame.
        area.activeNum = 0;
        area.timer = 0;
        area.SendMessage("OnTriggerStay2D", hero.GetComponent<Collider2D>());
        Frame();
        Assert.Contains(Scene, area.encounters);
        // The area must also store a spawn flag of 1 and the hero's position, here x 5 and y 6.
        Assert.Equal(1, PlayerPrefs.GetInt("EncounterSpawn"));
        Assert.Equal(5, PlayerPrefs.GetFloat("EncounterSpawn_Player_x"));
        Assert.Equal(6, PlayerPrefs.GetFloat("EncounterSpawn_Player_y"));
    }

    [Fact]
    public void ADoorShowsItsDungeonsLockedOrUnlockedTexture()
    {
        var door = Add<DungeonLockedRoom>();
        door.objTexture = Add<RawImage>();
        // dungeonNum 1 picks index 1 in both texture arrays, and isLocked is read again each
        // frame, so flipping it swaps the texture.
        door.dungeonNum = 1;
        door.LockedDoorTextures = new Texture[] { new Texture2D(), new Texture2D() };
        door.UnlockedDoorTextures = new Texture[] { new Texture2D(), new Texture2D() };
        door.isLocked = true;
        Frame();
        Assert.Same(door.LockedDoorTextures[1], door.objTexture.texture);
        door.isLocked = false;
        Frame();
        Assert.Same(door.UnlockedDoorTextures[1], door.objTexture.texture);
    }

    /// <summary>
    /// Builds a gate whose first object starts inactive and whose second starts active, so a shown
    /// allObjs or a hidden allObjs2 can only come from the gate; configure runs before Begin, so
    /// the checks happen when the gate wakes or starts.
    /// </summary>
    IntActives Gate(Action<IntActives> configure)
    {
        var gate = Add<IntActives>();
        gate.allObjs = new[] { Add<Text>().gameObject };
        gate.allObjs[0].SetActive(false);
        gate.allObjs2 = new[] { Add<Text>().gameObject };
        configure(gate);
        return gate;
    }

    [Fact]
    public void ConditionalObjectsFollowTheirPref()
    {
        PlayerPrefs.SetInt("rank", 3);
        PlayerPrefs.SetFloat("gold", 10);
        PlayerPrefs.SetString("ally", "elves");
        var equal = Gate(g => { g.PrefName = "rank"; g.intNeeded = 3; });
        var notEqual = Gate(g => { g.PrefName = "rank"; g.intNeeded = 2; });
        var atLeast = Gate(g => { g.PrefName = "rank"; g.intNeeded = 2; g.isGreater = true; });
        var notAtLeast = Gate(g => { g.PrefName = "rank"; g.intNeeded = 4; g.isGreater = true; });
        var below = Gate(g => { g.PrefName = "rank"; g.intNeeded = 4; g.isLesser = true; });
        var notBelow = Gate(g => { g.PrefName = "rank"; g.intNeeded = 3; g.isLesser = true; });
        var rich = Gate(g => { g.PrefName = "gold"; g.floatNeeded = 10; g.PlyPrefsInt = false; g.PlyPrefsFloat = true; });
        var poor = Gate(g => { g.PrefName = "gold"; g.floatNeeded = 11; g.PlyPrefsInt = false; g.PlyPrefsFloat = true; });
        var funded = Gate(g => { g.PrefName = "gold"; g.fundsNeeded = 10; g.PlyPrefsInt = false; g.PlyPrefsFunds = true; });
        var broke = Gate(g => { g.PrefName = "gold"; g.fundsNeeded = 11; g.PlyPrefsInt = false; g.PlyPrefsFunds = true; });
        var friend = Gate(g => { g.PrefName = "ally"; g.stringNeeded = "elves"; g.PlyPrefsInt = false; g.PlyPrefsString = true; });
        var stranger = Gate(g => { g.PrefName = "ally"; g.stringNeeded = "orcs"; g.PlyPrefsInt = false; g.PlyPrefsString = true; });
        Begin();
        foreach (var shown in new[] { equal, atLeast, below, rich, funded, friend })
            Assert.True(shown.allObjs[0].activeSelf);
        foreach (var hidden in new[] { notEqual, notAtLeast, notBelow, poor, broke, stranger })
            Assert.False(hidden.allObjs[0].activeSelf);
        // allObjs2 goes the other way: it is hidden when the float or string check passes and
        // shown when it fails.
        Assert.False(rich.allObjs2[0].activeSelf);
        Assert.False(friend.allObjs2[0].activeSelf);
        Assert.True(poor.allObjs2[0].activeSelf);
    }

    [Fact]
    public void APrefSetterStoresItsPrefEveryFrame()
    {
        // The pref is set back to 0 between frames, which proves the setter writes it again on
        // every Update and not just once.
        var setter = Add<SetJntBoolFloat>();
        setter.setPrefsFloat = true;
        setter.PrefsName = "torch";
        setter.PrefsFloat = 2;
        Frame();
        Assert.Equal(2, PlayerPrefs.GetFloat("torch"));
        PlayerPrefs.SetFloat("torch", 0);
        Frame();
        Assert.Equal(2, PlayerPrefs.GetFloat("torch"));
    }

    [Fact]
    public void TheClockShowsTheTimeAndDayAndShowsItsObjects()
    {
        // The clock's state comes from local time, so the asserts rebuild the expected values from
        // DateTime.Now.
        var clock = Add<TimeActives>();
        clock.allObjs = new[] { Add<Text>().gameObject };
        clock.allObjs[0].SetActive(false);
        Frame();
        var now = DateTime.Now;
        Assert.Equal(now.Hour >= 12 ? meridiem.PM : meridiem.AM, clock.DayState01);
        Assert.EndsWith(" " + clock.DayState01, clock.time);
        // The time text starts with month/day, the weekday name and " -- ", and ends with a space
        // and AM or PM.
        Assert.StartsWith(now.Month + "/" + now.Day + " " + now.DayOfWeek + " -- ", clock.time);
        // DayState00 counts from Monday: Monday (1) gives (1 + 6) % 7 = 0, and Sunday (0) gives 6.
        Assert.Equal(((int)now.DayOfWeek + 6) % 7, (int)clock.DayState00);
        Assert.True(clock.allObjs[0].activeSelf);
    }
}
