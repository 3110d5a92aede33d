using UnityEngine;


public class Data_水路判断 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Marks a unit as in water while its collider overlaps this zone. Leaving any zone clears the
    /// flag, even if the unit still overlaps another zone.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Data_单位主属性 单位 = collision.GetComponent<Data_单位主属性>();
        if (单位 != null)
        {
            单位.判断_在水中 = true;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        Data_单位主属性 单位 = collision.GetComponent<Data_单位主属性>();
        if (单位 != null)
        {
            单位.判断_在水中 = false;
        }
    }
}
