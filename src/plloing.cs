/*
 * Object pool: Start creates pooledamount inactive copies of poolobject, and getpoll returns the
 * first copy that is inactive in the hierarchy, or adds a new inactive copy when all are in use.
 * Callers place and activate the result, and deactivating it returns it to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class plloing : MonoBehaviour
{
    public GameObject poolobject;
    public int pooledamount;
    private List<GameObject> pooledobj;
    // Start is called before the first frame update
    void Start()
    {
        pooledobj = new List<GameObject>();
        for (int i = 0; i < pooledamount; ++i)
        {
            GameObject obj = Instantiate(poolobject);
            obj.SetActive(false);
            pooledobj.Add(obj);
        }


    }

    // Update is called once per frame
    void Update()
    {

    }
    public GameObject getpoll()
    {
        for (int i = 0; i < pooledobj.Count; ++i)
        {
            if (!pooledobj[i].activeInHierarchy)
            {
                return pooledobj[i];
            }

        }
        GameObject obj = Instantiate(poolobject);
        obj.SetActive(false);
        pooledobj.Add(obj);
        return obj;

    }
}
