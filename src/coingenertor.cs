/*
 * Places a row of three pooled coins: one at the given point and one distncebtweencoin to each
 * side on x. pth calls spawncoin when its coin roll succeeds.
 */
using UnityEngine;

public class coingenertor : MonoBehaviour
{
    public plloing coinpool;
    public float distncebtweencoin;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void spawncoin(Vector3 startpostion)
    {
        // Each getpoll call returns the first inactive object, so each coin is activated before
        // the next call; otherwise the same coin would be handed back.
        GameObject coin = coinpool.getpoll();
        coin.transform.position = startpostion;
        coin.gameObject.SetActive(true);
        GameObject coin1 = coinpool.getpoll();
        coin1.transform.position = new Vector3(startpostion.x- distncebtweencoin, startpostion.y, startpostion.z);
        coin1.gameObject.SetActive(true);
        GameObject coin2 = coinpool.getpoll();
        coin2.transform.position = new Vector3(startpostion.x +distncebtweencoin,startpostion.y, startpostion.z);
        coin2.gameObject.SetActive(true);
        
    }
}
