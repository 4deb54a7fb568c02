// One short test a job of shared/JOBS.md, playing the example's own scenes through the stand-in's frames.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Catches every line the engine prints, since Print goes through Console.WriteLine.
    /// </summary>
    readonly StringWriter printed = new StringWriter();

    public JobTests()
    {
        Console.SetOut(printed);
        Program.AddScenes();
        // Each test starts from a freshly built Level1: this frame kills every object left from an
        // earlier test, clears pending invokes and contacts, builds the scene and runs its Start
        // methods.
        SceneManager.LoadScene("Level1");
        Engine.Frame();
    }

    static void Frames(int count, params string[] pressed)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(pressed);
    }

    /// <summary>
    /// Find gives only active scene objects, so a hidden or destroyed name leaves GetComponent
    /// called on null, which throws a NullReferenceException.
    /// </summary>
    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Looked up anew on each use, so after a reload these give the new players.
    /// </summary>
    static Player Player1 => Get<Player>("Player1");

    static Player Player2 => Get<Player>("Player2");

    [Fact]
    public void PlayButtonLoadsLevel1()
    {
        SceneManager.LoadScene("Title");
        Frames(1);
        // The click makes the menu ask for Level1, which the next frame builds, so afterwards HUD
        // exists and Play is gone.
        Frames(1, "click Play");
        Frames(1);
        Assert.NotNull(GameObject.Find("HUD"));
        Assert.Null(GameObject.Find("Play"));
    }

    [Fact]
    public void TimerCountsDownToGameOver()
    {
        Assert.Equal("00:30", Get<Text>("TimeText").text);
        // 1275 frames of 0.02 s add 25.5 seconds, and the next 235 frames add 4.7 more, past the
        // 30-second limit.
        Frames(1275);
        Assert.Equal("00:04", Get<Text>("TimeText").text);
        Player1.GotPoison();
        Frames(235);
        Assert.Equal("Congratulations, Player 1!", Get<Text>("GratsText").text);
        Assert.Contains(Get<Text>("FinalText").text, new[] { "SICK MOVES!", "YOU 'RE SICK!", "SO SICK!", "WOW SICK DUDE!" });
        Assert.False(Player1.GetComponent<FirstPersonController>().enabled);
        Assert.False(Player2.GetComponent<FirstPersonController>().enabled);
        Assert.True(Get<Animator>("HUD").GetBool("GameOver"));
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        // 100 frames are 2 s, the length of the GameOver state.
        Frames(100);
        Assert.False(Get<Animator>("HUD").GetBool("GameOver"));
    }

    [Fact]
    public void GameOverCallsADrawOnEqualSickness()
    {
        // With neither player sick the result is a draw; one hepatitis for Player2 then makes
        // Player2 the winner.
        Get<HUD>("HUD").GameOver();
        Assert.Equal("It's a Draw!", Get<Text>("GratsText").text);
        Player2.GotHepatitus();
        Get<HUD>("HUD").GameOver();
        Assert.Equal("Congratulations, Player 2!", Get<Text>("GratsText").text);
    }

    [Fact]
    public void ReplayLoadsLevel1Afresh()
    {
        Player first = Player1;
        // E picks up Player1's nearby ammo before the replay, so an Ammo of 0 afterwards shows a
        // new player object.
        Frames(1, "E");
        Frames(1, "click Replay");
        Frames(1);
        // The old Player was destroyed by the reload, so its bool conversion is false.
        Assert.False(first);
        Assert.Equal(0, Player1.Ammo);
    }

    [Fact]
    public void InteractingOpensTheDoorOnce()
    {
        Frames(4, "A");
        Frames(1, "E");
        Animator door = Get<Animator>("Door");
        Assert.True(door.GetBool("IsDoorOpen"));
        Assert.False(door.GetBool("NoAction"));
        // 55 frames cover the door's 50-frame open state, whose end sends AnimationEnded.
        Frames(55);
        Assert.True(door.GetBool("NoAction"));
        Frames(1, "E");
        // Two pieces after the split mean the door sound played exactly once, though E was pressed
        // twice.
        Assert.Equal(2, printed.ToString().Split("Door plays DoorOpening").Length);
    }

    [Fact]
    public void InteractingPicksUpAmmoInReachAfterTheCooldown()
    {
        Frames(1, "E");
        Assert.Equal(1, Player1.Ammo);
        Assert.Equal("1", Get<Text>("Player1AmmoText").text);
        Assert.Contains("Player1 plays PickUpAmmo", printed.ToString());
        Assert.Contains("Ammo destroyed", printed.ToString());
        Frames(1, "E");
        Frames(1, "P2PadInteract");
        // 50 frames are the 1 s wait before a player can interact again.
        Frames(50);
        Frames(1, "L");
        Assert.Equal(1, Player1.Ammo);
        Assert.Equal(2, Player2.Ammo);
        // Twelve D frames at 0.5 a frame move Player1 6 units along x, away from any ammo.
        Frames(12, "D");
        Frames(1, "E");
        Assert.Equal(1, Player1.Ammo);
    }

    [Fact]
    public void InteractingWithPoisonAndHepatitisMakesSickOnce()
    {
        // Four D frames bring Player1 to x 2, level with the Poison at (2, 0, 3); four more reach
        // the Hepatitis at x 4.
        Frames(4, "D");
        Frames(1, "E");
        Frames(4, "D");
        Frames(50);
        Frames(1, "E");
        // A second poison adds nothing, so the list still holds one entry per sickness.
        Player1.GotPoison();
        Assert.Equal(new object[] { "Poison", "Hepatitis" }, Player1.ContractedSickness.ToArray());
        Assert.NotNull(GameObject.Find("Player1PoisonStamp"));
        Assert.NotNull(GameObject.Find("Player1HepatitisStamp"));
        Assert.Null(GameObject.Find("Poison"));
        Assert.Null(GameObject.Find("Hepatitis"));
        Assert.Contains("Player1 plays IlnessGotStamp\nPlayer1 plays Sneeze", printed.ToString());
    }

    [Fact]
    public void WalkingIntoPickupsMakesSickOnce()
    {
        // Twenty S frames at 0.5 a frame walk Player1 10 units across the pickups at z -3, -6 and
        // -9; eight W frames bring it back onto Influenza, whose second touch adds nothing.
        Frames(20, "S");
        Frames(8, "W");
        Assert.Equal(new object[] { "The Plague", "Influenza", "Hanta" }, Player1.ContractedSickness.ToArray());
        Assert.NotNull(GameObject.Find("Player1HantaStamp"));
        Assert.Null(GameObject.Find("ThePlague"));
        Assert.NotNull(GameObject.Find("Influenza"));
        Assert.Null(GameObject.Find("Hanta"));
        Assert.Contains("Player1 plays IlnessGotStamp\nPlayer1 plays Shout", printed.ToString());
    }

    [Fact]
    public void AShotSpendsAmmoAndCuresThePlayerItHits()
    {
        // Without ammo, firing spawns no shot.
        Frames(1, "Mouse0");
        Assert.Null(GameObject.Find("Vaccination(Clone)"));
        Player2.GotPoison();
        Frames(1, "E");
        Frames(1, "Mouse0");
        Assert.Equal("0", Get<Text>("Player1AmmoText").text);
        Transform shot = GameObject.Find("Vaccination(Clone)").transform;
        // The shot starts at the spawn point 1 ahead and moves 0.5 a frame, so it reaches
        // Player2's box at z 19.5 within the next 40 frames.
        Assert.Equal(1f, shot.position.z, 3);
        Frames(1);
        Assert.Equal(1.5f, shot.position.z, 3);
        Frames(40);
        Assert.Empty(Player2.ContractedSickness);
        Assert.Null(GameObject.Find("Player2PoisonStamp"));
        Assert.Contains("Player2 plays EraseSickness", printed.ToString());
        Assert.Contains("SmashParticle(Clone) spawned", printed.ToString());
        Frames(15);
        Assert.Null(GameObject.Find("Vaccination(Clone)"));
    }

    [Fact]
    public void AShotSmashesOnAWallOrLastsItsLifeTime()
    {
        Frames(1, "E");
        Frames(8, "A");
        Frames(1, "Mouse0");
        Frames(14);
        Assert.Contains("SmashParticle(Clone) spawned\nVaccination(Clone) plays Smash", printed.ToString());
        Assert.NotNull(GameObject.Find("Vaccination(Clone)"));
        Frames(13);
        Assert.Null(GameObject.Find("Vaccination(Clone)"));
        Frames(1, "P2PadInteract");
        Frames(1, "P2PadShoot");
        Assert.Equal(0, Player2.Ammo);
        // With LifeTime 100, the shot still exists after 99 frames and is gone after the 100th.
        Frames(99);
        Assert.NotNull(GameObject.Find("Vaccination(Clone)"));
        Frames(1);
        Assert.Null(GameObject.Find("Vaccination(Clone)"));
    }

    [Fact]
    public void HomeCuresOneRandomSicknessOfEachPlayer()
    {
        Player1.GotPoison();
        Player1.GotHepatitus();
        Player2.GotPoison();
        Frames(1, "Home");
        Assert.Single(Player1.ContractedSickness);
        Assert.Empty(Player2.ContractedSickness);
        Assert.Null(GameObject.Find("Player2PoisonStamp"));
    }

    [Fact]
    public void WasdMovesPlayer1ByMovementSpeedAFrame()
    {
        Frames(1, "W", "D");
        // One frame of W and D moves Player1 0.5 along both x and z.
        Assert.Equal(new Vector3(0.5f, 0f, 0.5f), Player1.transform.localPosition);
    }

    [Fact]
    public void FShowsTheGotSickSlot()
    {
        Frames(1, "F");
        Assert.Equal("Got The Plague!", Get<Text>("SickText").text);
        Assert.True(Get<Animator>("HUD").GetBool("JustGotSick"));
        // 55 frames outlast the 1 s JustGotSick state.
        Frames(55);
        Assert.False(Get<Animator>("HUD").GetBool("JustGotSick"));
    }

    [Fact]
    public void PadsAreLoggedAtStart()
    {
        // The pad name comes from Program.AddScenes.
        Assert.Contains("log: Player 2 Pad", printed.ToString());
    }
}
