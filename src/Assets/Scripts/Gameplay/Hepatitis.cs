using UnityEngine;

/// <summary>
/// Marker: DetectingInput calls GotHepatitus on a hit collider carrying this.
/// </summary>
public class Hepatitis : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
