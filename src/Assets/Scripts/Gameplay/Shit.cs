using UnityEngine;

/// <summary>
/// Marker: Player adds Hanta, not a sickness named after this class.
/// </summary>
public class Shit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        
    }
}
