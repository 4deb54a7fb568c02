using UnityEngine;

public class Movement : MonoBehaviour
{
    public float movementSpeed;

    // Start is called before the first frame update
    void Start()
    {
        // Start overwrites any inspector value with 0.5.
        movementSpeed = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // Each step is per frame and not scaled by Time.deltaTime, so speed follows frame rate.
        if(Input.GetKey(KeyCode.W))
            this.transform.localPosition += new Vector3( 0f, 0f, movementSpeed);
        if(Input.GetKey(KeyCode.S))
            this.transform.localPosition += new Vector3( 0f, 0f, -movementSpeed);
        if(Input.GetKey(KeyCode.A))
            this.transform.localPosition += new Vector3( -movementSpeed, 0f, 0f);
        if(Input.GetKey(KeyCode.D))
            this.transform.localPosition += new Vector3( movementSpeed, 0f, 0f);
    }
}
