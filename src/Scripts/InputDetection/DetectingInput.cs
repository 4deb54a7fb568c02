using UnityEngine;

public class DetectingInput : MonoBehaviour
{
    public float InteractionRayLength = 100;
    public Camera PlayerCam;
    public KeyCode P1Interaction;
    public KeyCode P2Interaction;
    public KeyCode P2Shoot;
    RaycastHit RayHit;
    public float ShootingCDRAmt = 30.0f;
    public float CurrentShootCDR = 0.0f;
    public float InteractionCDRAmt = 50.0f;
    public float CurrentInteractionCDR = 0.0f;
    public float RayOffset = 5.0f;

    public GameObject Vaccination;
    public GameObject VaccinationSpawnPoint;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(string.Join(", ", Input.GetJoystickNames()));
    }

    // Update is called once per frame
    void Update()
    {
        //Ray Debugger
        Debug.DrawRay(PlayerCam.transform.position, PlayerCam.transform.forward, Color.green);

        // Cooldowns drop by one per frame, not per second, so 30 means thirty frames and real time
        // varies with frame rate.
        if(CurrentShootCDR > 0)
        {
            CurrentShootCDR -= 1;
        }

        if(CurrentInteractionCDR > 0)
        {
            CurrentInteractionCDR -= 1;
        }

        //Player 1 controls
        if(this.tag == "Player1")
        {
            // Interaction fires once per key press, but the mouse button is read while held, so
            // Player 1 refires whenever the cooldown runs out.
            if(Input.GetKeyDown(P1Interaction))
            {
                if(CurrentInteractionCDR <= 0)
                {
                    GeneralInteractionLogic();
                }
            }

            if(Input.GetMouseButton(0))
            {
                if(CurrentShootCDR <= 0)
                {
                    // Ammo is checked here because ShotFired does not stop it going negative.
                    if(this.GetComponent<Player>().Ammo > 0)
                        GeneralShootingLogic();
                }
            }
        }

        //Player 2 Controls
        if (this.tag == "Player2")
        {
            // Either the pad button or the keyboard key triggers Player 2's interaction.
            if(Input.GetButtonDown("P2PadInteract") || Input.GetKeyDown(P2Interaction))
                if(CurrentInteractionCDR <= 0)
                {
                    GeneralInteractionLogic();
                }

            // Player 2 shoots only on a pad press, never by holding.
            if (Input.GetButtonDown("P2PadShoot") && CurrentShootCDR <= 0)
            {
                if (this.GetComponent<Player>().Ammo > 0)
                    GeneralShootingLogic();
            }
        }
    }

    /// <summary>
    /// This function handles the interaction logic, if the physics raycast detects. (Short range)
    /// Scripts that's needed to be invoked will be called here.
    /// </summary>
    void GeneralInteractionLogic()
    {
        // The cooldown starts even when the ray hits nothing.
        CurrentInteractionCDR = InteractionCDRAmt;

        // The checks below are separate ifs, so one collider carrying several components triggers
        // each matching branch.
        if (Physics.Raycast(PlayerCam.transform.position, PlayerCam.transform.forward, out RayHit, InteractionRayLength))
        {
            //If player Ray Hit A Door
            if (RayHit.collider.tag == "Door")
            {
                RayHit.collider.GetComponent<Door>().OpenDoor();
            }

            //If player Ray hit a ammo pickup
            if(RayHit.collider.GetComponent<Ammo>())
            {
                HitAmmoPickup();
                // The pickup is destroyed after AddAmmo, so one press gives one round.
                Destroy(RayHit.collider.gameObject);
            }

            //Hit the Poison
            if (RayHit.collider.GetComponent<Poison>())
            {
                this.GetComponent<Player>().GotPoison();
                // The object is destroyed even when the player already has Poison.
                Destroy(RayHit.collider.gameObject);
            }

            if (RayHit.collider.GetComponent<Hepatitis>())
            {
                this.GetComponent<Player>().GotHepatitus();
                Destroy(RayHit.collider.gameObject);
            }
        }
    }

    /// <summary>
    /// This function handles shooting and spawns a vaccination if player has ammo. (Long range)
    /// </summary>
    void GeneralShootingLogic()
    {
        this.GetComponent<Player>().ShotFired();
        CurrentShootCDR = ShootingCDRAmt;
        // Spawn rotation is the camera rotation combined with the prefab's own rotation;
        // VaccinationShot then moves along its local down axis.
        Instantiate(Vaccination, VaccinationSpawnPoint.transform.position, PlayerCam.transform.rotation * Vaccination.transform.rotation);
    }

    /// <summary>
    /// This function calls the player script to get more ammo.
    /// </summary>
    void HitAmmoPickup()
    {
        this.GetComponent<Player>().AddAmmo();
    }
}
