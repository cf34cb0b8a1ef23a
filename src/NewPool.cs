using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Platform pool that grows on demand: it never returns null, and when every object is active it
/// instantiates one more.
/// </summary>
public class NewPool : MonoBehaviour
{
    public GameObject poolobject;
    public int pooledamount;
    private List<GameObject> pooledobj1;
    // Start is called before the first frame update
    void Start()
    {
        pooledobj1 = new List<GameObject>();
        for (int i = 0; i < pooledamount; ++i)
        {
            GameObject obj = Instantiate(poolobject);
            obj.SetActive(false);
            pooledobj1.Add(obj);
        }


    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Returns an inactive object without activating it; the caller must position it and then call
    /// SetActive(true).
    /// </summary>
    public GameObject getpoll1()
    {
        for (int i = 0; i < pooledobj1.Count; ++i)
        {
            // activeInHierarchy also treats an object whose parent is inactive as free.
            if (!pooledobj1[i].activeInHierarchy)
            {
                return pooledobj1[i];
            }

        }
        //ran out of current objects- create new ones
        GameObject obj = Instantiate(poolobject);
        obj.SetActive(false);
        pooledobj1.Add(obj);
        return obj;

    }
}
