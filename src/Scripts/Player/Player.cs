using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public AudioClip EraseSickness;
    public AudioClip PickUpAmmo;
    public AudioClip IlnessGotStamp;
    public AudioClip Sneeze;
    public AudioClip Shout;

    public int Ammo = 0;
    public GameObject ThePlagueStampGO;
    public GameObject HepatitisStampGO;
    public GameObject InfluenzaStampGO;
    public GameObject PoisonStampGO;
    public GameObject HantaStampGO;
    public GameObject CureAmmoAmtGO;

    /// <summary>
    /// The order fixes each sickness: 0 Plague, 1 Hepatitis, 2 Influenza, 3 Poison, 4 Hanta. Every
    /// method indexes by it.
    /// </summary>
    ArrayList SicknessNames = new ArrayList();
    /// <summary>
    /// Holds at most one copy of each name, because every add first checks Contains. HUD compares
    /// its Count to pick the winner.
    /// </summary>
    public ArrayList ContractedSickness = new ArrayList();

    // Start is called before the first frame update
    void Start()
    {
        //Adding names of sickness to the illness name array.
        SicknessNames.Add("The Plague");
        SicknessNames.Add("Hepatitis");
        SicknessNames.Add("Influenza");
        SicknessNames.Add("Poison");
        SicknessNames.Add("Hanta");

        //Set all the stamps to false.
        ThePlagueStampGO.SetActive(false);
        HepatitisStampGO.SetActive(false);
        InfluenzaStampGO.SetActive(false);
        PoisonStampGO.SetActive(false);
        HantaStampGO.SetActive(false);

        //set current ammo
        CureAmmoAmtGO.GetComponent<Text>().text = this.Ammo.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // The Home key removes a random sickness, the same as being hit by a shot.
        if(Input.GetKeyDown(KeyCode.Home))
        {
            RemoveSickness();
        }
    }

    public void RemoveSickness()
    {
        if(ContractedSickness.Count > 0) //if their are any sicknesses in array
        {
            if(ContractedSickness.Count == 1) //if only one left in array
            {
                // With one entry, index 0 is the only choice the random branch could make.
                WhichSicknessToRemove(ContractedSickness[0].ToString());
            }
            else
            {
                // Random.Range with ints excludes the maximum, so any index from 0 to Count-1 can
                // be picked.
                int RandomNum = Random.Range(0, ContractedSickness.Count); //gets a random number between 0 and the total sicknesses in the array/contractedsickness list
                WhichSicknessToRemove(ContractedSickness[RandomNum].ToString()); //plays which sickness remove with a random illness name
            }
        }
    }

    //Finds the name of illness and removes it
    public void WhichSicknessToRemove(string Name)
    {
            if(Name.Equals(SicknessNames[0].ToString())) //The Plague illness name found
            {
                ContractedSickness.Remove(SicknessNames[0]); //remove plague name from contracted sickness array/list
                ThePlagueStampGO.SetActive(false); //turns off specific sickness alert GO in the UI 
            }
            else if(Name.Equals(SicknessNames[1].ToString())) //Hepatitis illness name found
            {
                ContractedSickness.Remove(SicknessNames[1]); //remove hepatitis name from contracted sickness array/list
                HepatitisStampGO.SetActive(false); //turns off specific sickness alert GO in the UI 
            }
            else if(Name.Equals(SicknessNames[2].ToString())) //Influenza illness name found
            {
                ContractedSickness.Remove(SicknessNames[2]); //remove influenza name from contracted sickness array/list
                InfluenzaStampGO.SetActive(false); //turns off specific sickness alert GO in the UI 
            }
            else if(Name.Equals(SicknessNames[3].ToString())) //Poison illness name found
            {
                ContractedSickness.Remove(SicknessNames[3]); //remove poison name from contracted sickness array/list
                PoisonStampGO.SetActive(false); //turns off specific sickness alert GO in the UI 
            }
            else if(Name.Equals(SicknessNames[4].ToString())) //Hanta illness name found
            {
                ContractedSickness.Remove(SicknessNames[4]); //remove hanta name from contracted sickness array/list
                HantaStampGO.SetActive(false); //turns off specific sickness alert GO in the UI 
            }

        // The erase sound plays even when Name matches none of the five.
        this.GetComponent<AudioSource>().clip = EraseSickness;
        this.GetComponent<AudioSource>().Play();
    }

    //Get called to decrease the amount of current ammo (when player fires)
    public void ShotFired()
    {
        // There is no guard here, so callers check Ammo > 0 first.
        this.Ammo -= 1;
        CureAmmoAmtGO.GetComponent<Text>().text = this.Ammo.ToString();
    }

    //Get called to add to the amount of ammo (when player touches ammo pickup)
    public void AddAmmo()
    {
        this.Ammo += 1;
        CureAmmoAmtGO.GetComponent<Text>().text = this.Ammo.ToString();
        this.GetComponent<AudioSource>().clip = PickUpAmmo;
        this.GetComponent<AudioSource>().Play();
    }

    //When collider enters this Property, detect which sickness the other object collider has
    public void OnTriggerEnter(Collider other)
    {
        if(other.GetComponent<ThePlague>()) //if the collider has the plague script
        {

            //Check if contracted sickness array/list does not contain this sickness
            //If so then:
            if(!ContractedSickness.Contains(SicknessNames[0].ToString()))
            {
                //Add this sickness to the list
                ContractedSickness.Add(SicknessNames[0].ToString());
                //turns on the alert Text for this specific sickness
                ThePlagueStampGO.SetActive(true);

                //destory pickup
                Destroy(other.gameObject);

                // PlayOneShot layers the clips, so the stamp and the shout play together.
                this.GetComponent<AudioSource>().PlayOneShot(IlnessGotStamp, 0.7F);
                this.GetComponent<AudioSource>().PlayOneShot(Shout, 0.7F);
            }
        }
        else if (other.GetComponent<Influenza>()) //if the collider has the inflenza script
        {
            // Unlike Plague and Hanta, the influenza object is not destroyed, so touching it again
            // after a cure re-infects.
            if(!ContractedSickness.Contains(SicknessNames[2].ToString())) //check if this array/list has influenza in it
            {
                //Adds object name to array/list
                ContractedSickness.Add(SicknessNames[2].ToString());
                //turns on sickness message text
                InfluenzaStampGO.SetActive(true);

                this.GetComponent<AudioSource>().PlayOneShot(IlnessGotStamp, 0.7F);
                this.GetComponent<AudioSource>().PlayOneShot(Sneeze, 0.7F);
            }
        }
        else if (other.GetComponent<Shit>())
        {
            // A Shit collider gives Hanta, index 4.
            if(!ContractedSickness.Contains(SicknessNames[4].ToString()))
            {
                ContractedSickness.Add(SicknessNames[4].ToString());
                HantaStampGO.SetActive(true);

                Destroy(other.gameObject);

                this.GetComponent<AudioSource>().PlayOneShot(IlnessGotStamp, 0.7F);
                this.GetComponent<AudioSource>().PlayOneShot(Shout, 0.7F);
            }
        }
    }

    //Same if statements as the ones above, however have a button press involved instead, called from the detection input script
    public void GotPoison()
    {
        // A repeat hit adds nothing and plays no sound, though DetectingInput still destroys the
        // object.
        if(!ContractedSickness.Contains(SicknessNames[3].ToString()))
        {
            ContractedSickness.Add(SicknessNames[3].ToString());
            PoisonStampGO.SetActive(true);

            this.GetComponent<AudioSource>().PlayOneShot(IlnessGotStamp, 0.7F);
            this.GetComponent<AudioSource>().PlayOneShot(Sneeze, 0.7F);
        }
    }

    public void GotHepatitus()
    {
        // Same rule as GotPoison, using index 1.
        if(!ContractedSickness.Contains(SicknessNames[1].ToString()))
        {
            ContractedSickness.Add(SicknessNames[1].ToString());
            HepatitisStampGO.SetActive(true);

            this.GetComponent<AudioSource>().PlayOneShot(IlnessGotStamp, 0.7F);
            this.GetComponent<AudioSource>().PlayOneShot(Shout, 0.7F);
        }    
    }

}
