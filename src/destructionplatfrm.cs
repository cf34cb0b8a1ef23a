using UnityEngine;

/// <summary>
/// Deactivates a pooled object once it passes left of the "destructionpoint" object, which returns
/// it to its pool.
/// </summary>
public class destructionplatfrm : MonoBehaviour
{
    [SerializeField]
    private Transform destructionpoint;
 
    // Start is called before the first frame update
    void Start()
    {
        // Overrides any serialized value, so a scene object with exactly that name must exist.
        destructionpoint = GameObject.Find("destructionpoint").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < destructionpoint.transform.position.x)
        {
            transform.gameObject.SetActive(false);
        }
    }
}
