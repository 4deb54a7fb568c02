// The start: does the host's part. Builds the Title and Level1 scenes in code, as the Unity scenes
// hold them (no art), loads Title, then plays one frame for each line of standard input.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Program
{
    // A line holds the names pressed in that frame; a bare number N is N empty frames; "click NAME" clicks a button.
    public static void Main()
    {
        AddScenes();
        // LoadScene only marks Title as pending, so this first frame is what builds the Title
        // scene and runs its Start methods before any input is read.
        SceneManager.LoadScene("Title");
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // A line that parses as a whole number, such as 60, plays that many frames with
            // nothing pressed; 0 or a negative number plays none.
            if (int.TryParse(line, out int frames))
                for (int i = 0; i < frames; i++)
                    Engine.Frame();
            else
                Engine.Frame(line.StartsWith("click ") ? new[] { line } : line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
    }

    public static void AddScenes()
    {
        // Set before any scene loads, so a script that reads GetJoystickNames at Start sees this
        // one pad; the tests look for this name in the log output.
        Input.joystickNames = new[] { "Player 2 Pad" };
        SceneManager.AddScene("Title", Title);
        SceneManager.AddScene("Level1", Level1);
    }

    static void Title()
    {
        // The menu's PlayButton is an object named Play, so the input line "click Play" presses
        // it.
        new GameObject("MainMenu").AddComponent<MainMenuUI>().PlayButton = new GameObject("Play").AddComponent<Button>();
    }

    static void Level1()
    {
        // Locked, as the first-person controller keeps it.
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        // Made as a prefab, it stays out of the engine's object list, so it gets no Update and no
        // collisions itself and only serves as the template that Instantiate copies into the scene
        // as Vaccination(Clone).
        var vaccination = new GameObject("Vaccination", true);
        vaccination.transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
        var shot = vaccination.AddComponent<VaccinationShot>();
        shot.Speed = 0.5f;
        shot.LifeTime = 100;
        shot.Smash = Clip("Smash");
        // SmashParticle is a non-public instance field of VaccinationShot, so it is set through
        // reflection; its template is a prefab as well, and the tests see it spawned as
        // SmashParticle(Clone).
        typeof(VaccinationShot).GetField("SmashParticle", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(shot, new GameObject("SmashParticle", true));
        vaccination.AddComponent<AudioSource>();
        // A 0.2 box meeting a unit box overlaps only while each axis gap is under (0.2 + 1) / 2 =
        // 0.6.
        vaccination.AddComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);

        // Player1 stands at z 0 and Player2 at z 20, with E and L as their interaction keys.
        GameObject player1 = Player("Player1", 0f, KeyCode.E, vaccination), player2 = Player("Player2", 20f, KeyCode.L, vaccination);
        player1.AddComponent<Movement>();
        // Turned 180 degrees about y, so Player2's children are mirrored: its spawn point at local
        // z 1 ends up at world z 19.
        player2.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);

        GameObject door = Thing("Door", -2f, 4f, "Door");
        door.GetComponent<Collider>().size = new Vector3(1f, 2f, 0.2f);
        door.AddComponent<Door>();
        // The open state starts once IsDoorOpen turns true and runs 1 s, which is 50 frames at
        // 0.02 s; when it ends, AnimationEnded is sent to the door's scripts.
        door.AddComponent<Animator>().States.Add(new Animator.State { Parameter = "IsDoorOpen", Length = 1f, Event = "AnimationEnded" });
        door.AddComponent<AudioSource>().clip = Clip("DoorOpening");

        Thing("Ammo", 0f, 3f).AddComponent<Ammo>();
        Thing("Ammo", 0f, 5f).AddComponent<Ammo>();
        Thing("Ammo", 0f, 17f).AddComponent<Ammo>();
        Thing("Poison", 2f, 3f).AddComponent<Poison>();
        Thing("Hepatitis", 4f, 3f).AddComponent<Hepatitis>();
        Thing("ThePlague", 0f, -3f).AddComponent<ThePlague>();
        Thing("Influenza", 0f, -6f).AddComponent<Influenza>();
        // The Hanta object carries the Shit component, and the walking test expects "Hanta" in the
        // player's sickness list from it.
        Thing("Hanta", 0f, -9f).AddComponent<Shit>();
        GameObject wall = Thing("Wall", -4f, 8f);
        wall.GetComponent<Collider>().size = new Vector3(2f, 3f, 1f);
        wall.AddComponent<ProjectileBlocker>();

        var hud = new GameObject("HUD").AddComponent<HUD>();
        // With 30 seconds the timer text starts at "00:30", as the tests check.
        hud.levelTime = 30;
        hud.timeText = Label("TimeText");
        hud.sickText = Label("SickText");
        hud.gratsText = Label("GratsText");
        hud.finalText = Label("FinalText");
        hud.Player1 = player1;
        hud.Player2 = player2;
        // Each state runs for its Length once its bool turns true, then calls its behaviour's
        // OnStateExit: JustGotSick after 1 s, GameOver after 2 s.
        hud.gameObject.AddComponent<Animator>().States.AddRange(new[]
        {
            new Animator.State { Parameter = "JustGotSick", Length = 1f, Behaviour = new GotSickAnim() },
            new Animator.State { Parameter = "GameOver", Length = 2f, Behaviour = new GameOverAnim() }
        });
        // Clicking Replay calls hud.ReplayBtnPress, and the tests show that this builds Level1
        // anew.
        new GameObject("Replay").AddComponent<Button>().onClick.AddListener(hud.ReplayBtnPress);
        new GameObject("GetSick").AddComponent<GetSick>().myHud = hud;
    }

    // A player with its camera, vaccination spawn point, stamps, ammo text and sounds.
    static GameObject Player(string name, float z, KeyCode interaction, GameObject vaccination)
    {
        // Tagged with its own name, Player1 or Player2, and given a 1 x 2 x 1 collider.
        GameObject player = Thing(name, 0f, z, name);
        player.GetComponent<Collider>().size = new Vector3(1f, 2f, 1f);
        var input = player.AddComponent<DetectingInput>();
        input.PlayerCam = Child(player, name + "Camera", 0f).AddComponent<Camera>();
        input.VaccinationSpawnPoint = Child(player, name + "SpawnPoint", 1f);
        input.Vaccination = vaccination;
        // Both interaction keys of a player's DetectingInput are set to the one key passed in.
        input.P1Interaction = input.P2Interaction = interaction;
        var sick = player.AddComponent<Player>();
        sick.EraseSickness = Clip("EraseSickness");
        sick.PickUpAmmo = Clip("PickUpAmmo");
        sick.IlnessGotStamp = Clip("IlnessGotStamp");
        sick.Sneeze = Clip("Sneeze");
        sick.Shout = Clip("Shout");
        sick.ThePlagueStampGO = new GameObject(name + "PlagueStamp");
        sick.HepatitisStampGO = new GameObject(name + "HepatitisStamp");
        sick.InfluenzaStampGO = new GameObject(name + "InfluenzaStamp");
        sick.PoisonStampGO = new GameObject(name + "PoisonStamp");
        sick.HantaStampGO = new GameObject(name + "HantaStamp");
        // The ammo count is shown through a Text object named after the player, such as
        // Player1AmmoText.
        sick.CureAmmoAmtGO = Label(name + "AmmoText").gameObject;
        player.AddComponent<FirstPersonController>();
        player.AddComponent<AudioSource>();
        return player;
    }

    // A solid thing at (x, 0, z), its collider a unit box.
    static GameObject Thing(string name, float x, float z, string tag = "Untagged")
    {
        // Left at the default, the tag is "Untagged".
        var thing = new GameObject(name) { tag = tag };
        thing.transform.localPosition = new Vector3(x, 0f, z);
        thing.AddComponent<Collider>();
        return thing;
    }

    // At eye height, z ahead of the player.
    static GameObject Child(GameObject parent, string name, float z)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        // Raised 0.3 and placed z ahead in the parent's frame; Transform.position turns this
        // offset by the parent's rotation.
        child.transform.localPosition = new Vector3(0f, 0.3f, z);
        return child;
    }

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    /// <summary>
    /// The name is what the "plays" lines print.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };
}
