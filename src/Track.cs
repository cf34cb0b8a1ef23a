using UnityEngine;

/// <summary>
/// Scrolls the material texture so the background appears to move.
/// </summary>
public class Track : MonoBehaviour
{
    public float speed;
    private Vector2 offset;


    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        // Uses absolute Time.time, so the offset keeps growing and jumps when the component is
        // re-enabled.
        offset = new Vector2(-Time.time * speed, 0);
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
