using UnityEngine;

/// <summary>
/// Follows the player only along x by applying the player's per-frame displacement, which keeps the
/// camera's original offset.
/// </summary>
public class camera : MonoBehaviour
{
    public plyrr plyr;
    public Vector3 lastplyrpostion;
    private float distncemove;
    // Start is called before the first frame update
    void Start()
    {
        plyr = FindObjectOfType<plyrr>();
        lastplyrpostion = plyr.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // A teleport of the player (as on respawn) moves the camera by the same jump.
        distncemove = plyr.transform.position.x - lastplyrpostion.x;
        transform.position = new Vector3(transform.position.x + distncemove, transform.position.y, transform.position.z);
        lastplyrpostion = plyr.transform.position;
    }
}
