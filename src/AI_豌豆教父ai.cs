using UnityEngine;

/// <summary>
/// Pea godfather AI. A pea-family plant placed near it gets its buff.
/// </summary>
public class AI_豌豆教父ai : MonoBehaviour
{
    public float Buff_持续时间 = 1;

    public void Buff(Data_单位主属性 单位)
    {
        单位.SendMessage("事件响应_状态", new object[] { "豌豆教父BUFF", Buff_持续时间 });
    }
}
