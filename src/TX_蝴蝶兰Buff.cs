/*
 * Shows a looping effect above a unit while its 蝴蝶兰加速 state is positive, and destroys itself when
 * that state ends, the unit is gone, or a DEATH frame event fires.
 */
using UnityEngine;
using DragonBones;
using UnityEngine.Rendering;
public class TX_蝴蝶兰Buff : MonoBehaviour
{

    public UnityArmatureComponent Data_Arm;

    public Data_单位主属性 Data_主属性;
    public string 动画;
    public float 高度;
    // Start is called before the first frame update
    void Start()
    {
        Data_Arm.animation.Play(动画, -1);
        Data_Arm.AddEventListener("frameEvent", 响应_事件响应);
        // Calling Update here sets position and draw order before the first rendered frame.
        Update();
    }

    // Update is called once per frame
    void Update()
    {
        // Lower objects draw in front: y = 2 gives order 800.
        Data_Arm.GetComponent<SortingGroup>().sortingOrder = (int)(transform.position.y * -100) + 1000;
        if (Data_主属性 == null)
        {
            Destroy(gameObject);
            return;
        }
        if (Data_主属性.状态_蝴蝶兰加速 <= 0)
        {
            Destroy(gameObject);
            return;
        }
        transform.position = Data_主属性.transform.position + new Vector3(0, Data_主属性.判断_高度 + 高度, 0);
    }

    private void 响应_事件响应(string type, EventObject obj)
    {
        switch (obj.name)
        {
            case "DEATH":
                Destroy(gameObject);
                break;
        }
    }



}
