using UnityEngine;

public class Door : MonoBehaviour
{
    Animator MyAnimator;

    // Start is called before the first frame update
    void Start()
    {
        MyAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenDoor()
    {
        MyAnimator.SetBool("NoAction", false);
        // The door sound plays only on the first open; later calls find IsDoorOpen already true
        // and stay silent.
        if(MyAnimator.GetBool("IsDoorOpen") == false)
        {
            MyAnimator.SetBool("IsDoorOpen", true);
            GetComponent<AudioSource>().Play();
        }
    }

    public void AnimationEnded()
    {
        // NoAction is set back to true only here, once the animation has ended.
        MyAnimator.SetBool("NoAction", true);
    }
}
