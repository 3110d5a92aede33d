using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Revenge mushroom AI. When a mushroom of its row is removed it attacks every unit of the other
/// camp in its row that stands within its range ahead of it.
/// </summary>
public class AI_复仇菇ai : MonoBehaviour
{
    public void 复仇菇攻击()
    {
        Data_单位主属性 主属性 = GetComponent<Data_单位主属性>();
        主属性.状态机_状态 = "attack";
        List<Data_单位主属性> 行单位集 = Mannger_游戏管理器.GetMannger.单位集_获取(主属性.判断_行);
        for (int i = 0; i < 行单位集.Count; i++)
        {
            Data_单位主属性 目标 = 行单位集[i];
            if (目标 != null && 目标.判断_阵营 != 主属性.判断_阵营)
            {
                // The distance is measured along the facing direction, so units behind it are
                // never hit.
                float 距离 = (目标.transform.position.x - transform.position.x) * 主属性.判断_前进方向;
                if (距离 >= 0 && 距离 <= 主属性.攻击_范围)
                {
                    // A piercing physical hit of delivery kind 0, which counts as a kill.
                    目标.SendMessage("事件响应_伤害", new object[] { 主属性.攻击_伤害值 * 主属性.属性修正_伤害值, 1, 2, 0, false, gameObject });
                }
            }
        }
    }
}
