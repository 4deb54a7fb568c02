using UnityEngine;

public class GetSick : MonoBehaviour
{
    public HUD myHud;

    // Start is called before the first frame update
    void Start()
    { 
    }

    // Update is called once per frame
    void Update()
    {
        // The F key always reports The Plague through the HUD, whatever was touched.
        if(Input.GetKeyDown(KeyCode.F))
        {
            myHud.GetSick("The Plague");
        }
    }
}
