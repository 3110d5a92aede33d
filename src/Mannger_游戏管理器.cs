using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game manager. It keeps the game speed (1 is normal, 0 pauses), the units of each row and of
/// the whole field, and the splash sound and effect.
/// </summary>
public class Mannger_游戏管理器 : MonoBehaviour
{
    public static Mannger_游戏管理器 GetMannger;

    public float 游戏属性_游戏速度 = 1;
    public List<Data_单位主属性> Obj总单位集 = new List<Data_单位主属性>();
    public List<AudioClip> 音效_水花 = new List<AudioClip>();
    public GameObject 特效_水花;

    private Dictionary<int, List<Data_单位主属性>> 单位集 = new Dictionary<int, List<Data_单位主属性>>();

    void Awake()
    {
        GetMannger = this;
    }

    public void 单位集_添加(int 行, Data_单位主属性 单位)
    {
        单位集_获取(行).Add(单位);
    }

    /// <summary>
    /// The row's list is made on first use, so it is never null.
    /// </summary>
    public List<Data_单位主属性> 单位集_获取(int 行)
    {
        if (!单位集.ContainsKey(行))
        {
            单位集[行] = new List<Data_单位主属性>();
        }
        return 单位集[行];
    }
}
