/*
 * Moves a spawned vaccination along its local down axis every frame, destroying it when its frame
 * counter runs out. On touching a blocker or player it spawns a smash effect and plays a sound,
 * and on a player it also calls RemoveSickness.
 */
using UnityEngine;
using UnityEngine.UI;

public class VaccinationShot : MonoBehaviour
{
    public float Speed = 0.01f;
    public int LifeTime = 0;
    [SerializeField] GameObject SmashParticle;
    public AudioClip Smash;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // LifeTime counts frames rather than seconds, so a value of 300 is destroyed on the 300th
        // Update.
        LifeTime--;

        if(LifeTime <= 0)
        {
            Destroy(this.gameObject);
        }

        transform.Translate(Vector3.down * Speed);
    }

    private void OnTriggerEnter(Collider collision)
    {
        if(collision.GetComponent<ProjectileBlocker>())
        {
            Instantiate(SmashParticle, this.transform.position, Quaternion.identity);
            this.GetComponent<AudioSource>().clip = Smash;
            this.GetComponent<AudioSource>().Play();
            // The 0.25 second delay lets the smash sound start before the object is destroyed.
            Invoke("DestroyThisObj", 0.25f);
        }

        if(collision.tag == "Player1" || collision.tag == "Player2")
        {
            Instantiate(SmashParticle, this.transform.position, Quaternion.identity);
            collision.GetComponent<Player>().RemoveSickness();

            this.GetComponent<AudioSource>().clip = Smash;
            this.GetComponent<AudioSource>().Play();
            Invoke("DestroyThisObj", 0.25f);
        }
    }

    void DestroyThisObj()
    {
        Destroy(this.gameObject);
    }
}
