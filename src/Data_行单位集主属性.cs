using UnityEngine;

/// <summary>
/// Row trigger. It registers each entering collider with the game manager under this row number and
/// records the row on the unit.
/// </summary>
public class Data_行单位集主属性 : MonoBehaviour
{
    public int 序号 = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Mannger_游戏管理器.GetMannger.单位集_添加(序号, collision.GetComponent<Data_单位主属性>());
        // An entering collider that has no unit component causes a null error here.
        collision.gameObject.GetComponent<Data_单位主属性>().判断_行 = 序号;
    }
}
