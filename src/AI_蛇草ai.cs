using UnityEngine;

/// <summary>
/// Snake grass AI. Its stand animation shows how many heads it has.
/// </summary>
public class AI_蛇草ai : MonoBehaviour
{
    public void 头改变()
    {
        Data_单位主属性 主属性 = GetComponent<Data_单位主属性>();
        主属性.Data_Arm.animation.Play("stand" + 主属性.状态_蛇草头, -1);
    }
}
