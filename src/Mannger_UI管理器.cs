using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The UI manager. It keeps the sun, the card tray and the selected card, the sounds of the cards and
/// tiles, the game modes and the sandbox panel, and shows the sun counter.
/// </summary>
public class Mannger_UI管理器 : MonoBehaviour
{
    public static Mannger_UI管理器 GetMannger;

    public int 资源_阳光;
    public Data_卡槽 全局_当前选择卡槽;
    public List<Data_卡槽> UI_卡牌框集 = new List<Data_卡槽>();

    public Image UI_选卡信息图像;
    public Text UI_选卡信息文字;
    public Text UI_阳光框;
    public GameObject UI_失败面板;

    public Sprite 卡槽图像_紫卡;
    public Sprite 卡槽图像_绿卡;

    public List<AudioClip> 音效_选取卡槽 = new List<AudioClip>();
    public List<AudioClip> 音效_错误 = new List<AudioClip>();
    public List<AudioClip> 音效_铲子 = new List<AudioClip>();
    public List<AudioClip> 音效_种植植物 = new List<AudioClip>();
    public List<AudioClip> 音效_种植植物_水中 = new List<AudioClip>();

    public bool 无尽模式;
    public bool 沙盒模式;
    public bool 游戏结束;

    public bool 沙盒数据_植物叠加;
    public bool 沙盒数据_无法移动;
    public bool 沙盒数据_无法攻击;
    public bool 沙盒数据_无敌;
    public int 沙盒数据_阵营;
    public float 沙盒数据_方向;

    public InputField 沙盒数据栏_生命值;
    public InputField 沙盒数据栏_临界值;
    public InputField 沙盒数据栏_防具值;
    public InputField 沙盒数据栏_攻击力;
    public InputField 沙盒数据栏_移动速度;
    public InputField 沙盒数据栏_移动动画;
    public InputField 沙盒数据栏_攻击动画;
    public InputField 沙盒数据栏_攻击范围;
    public InputField 沙盒数据栏_尺寸;

    // Each sandbox value is the number typed in its box; the tile reads it only when the box is not
    // empty. Size is typed as a percentage, as the card writes it.
    public float 沙盒数据_生命值 { get { return float.Parse(沙盒数据栏_生命值.text); } }
    public float 沙盒数据_临界值 { get { return float.Parse(沙盒数据栏_临界值.text); } }
    public float 沙盒数据_防具值 { get { return float.Parse(沙盒数据栏_防具值.text); } }
    public float 沙盒数据_攻击力 { get { return float.Parse(沙盒数据栏_攻击力.text); } }
    public float 沙盒数据_移动速度 { get { return float.Parse(沙盒数据栏_移动速度.text); } }
    public float 沙盒数据_移动动画 { get { return float.Parse(沙盒数据栏_移动动画.text); } }
    public float 沙盒数据_攻击动画 { get { return float.Parse(沙盒数据栏_攻击动画.text); } }
    public float 沙盒数据_攻击范围 { get { return float.Parse(沙盒数据栏_攻击范围.text); } }
    public float 沙盒数据_尺寸 { get { return float.Parse(沙盒数据栏_尺寸.text) / 100; } }

    void Awake()
    {
        GetMannger = this;
    }

    void Update()
    {
        UI_阳光框.text = 资源_阳光.ToString();
    }

    /// <summary>
    /// Turns the picked tray slots into battle cards at their picked price. Empty slots are hidden
    /// and dropped from the tray.
    /// </summary>
    public void 开始战斗()
    {
        for (int i = UI_卡牌框集.Count - 1; i >= 0; i--)
        {
            Data_卡槽 卡槽 = UI_卡牌框集[i];
            if (卡槽.资源_单位 == null)
            {
                卡槽.gameObject.SetActive(false);
                UI_卡牌框集.RemoveAt(i);
            }
            else
            {
                卡槽.模式_被选卡框 = false;
                卡槽.模式_战斗框 = true;
                卡槽.资源_初始价格 = 卡槽.资源_价格;
            }
        }
    }

    /// <summary>
    /// The game is lost: it pauses and the loss panel shows.
    /// </summary>
    public void 游戏失败()
    {
        Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 = 0;
        UI_失败面板.SetActive(true);
    }
}
