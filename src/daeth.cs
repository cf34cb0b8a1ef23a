using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game-over buttons; restart delegates to dethrest.
/// </summary>
public class daeth : MonoBehaviour
{
    public string mainmenu;
    public Text check;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    

    // Update is called once per frame
    void Update()
    {
       
    }
    public void resatrtagem()
    {
      FindObjectOfType<dethrest>().retry();
    }
    public void quittomainmenu()
    {
        FindObjectOfType<dethrest>().mainmenu();
    }
}
