/*
 * Handles a click on one map cell. If the selected card is the shovel, it removes one unit from
 * the cell; any other card is checked against the cell and, if allowed, spawned there. The fields
 * 种植类型, 不种植实体, 水路承载, 种植高度 and 承载者 are reset and filled by 条件判断. 点击 then reads them later in the
 * same click to choose the planting sound, skip the spawn, or attach the new unit to a water
 * carrier. Units already on the cell are found with a point overlap half a unit below the cell's
 * position, which is also where new units spawn. Outside sandbox mode, a shovel use clears the
 * selected slot, and a successful plant also spends sun and zeroes the slot's cooldown counter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DragonBones;
using System;
public class Data_地图格子 : MonoBehaviour
{
    /// <summary>
    /// Forward direction given to each unit planted here outside sandbox mode. In sandbox mode the
    /// sandbox direction is used instead.
    /// </summary>
    public int 方向 = 1;
    /// <summary>
    /// These three cell-type flags are matched in 条件判断 against the card's 种植_地面单位, 种植_水中单位 and
    /// 种植_空中单位 flags.
    /// </summary>
    public bool 格子类型_地面可放置;
    public bool 格子类型_水中可放置;
    public bool 格子类型_空中可放置;

    /// <summary>
    /// Set when a click adds a head to an existing 蛇草 instead of planting. The sound still plays
    /// and the sun is still charged, but no new unit is created.
    /// </summary>
    public bool 不种植实体;
    /// <summary>
    /// When true, the new unit stands on 承载者. It gets that unit's height in 种植高度, may enter water,
    /// and is added to the carrier's 承载单位 list.
    /// </summary>
    public bool 水路承载;
    public float 种植高度;
    public Data_单位主属性 承载者;

    /// <summary>
    /// Either "地面" or "水中". It only picks which planting sound plays, and stays "地面" for air-only
    /// placement.
    /// </summary>
    public string 种植类型;
    void Awake()
    {
        // The cell's Image is kept but made fully transparent, so the grid is invisible on the
        // map.
        GetComponent<Image>().color = new Color(1, 1, 1, 0);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Click handler. Nothing happens without a selected card slot that holds a unit or when the
    /// current sun is below the slot price, and that check also applies to the shovel.
    /// </summary>
    public void 点击()
    {
        // The price check below applies to every card, so a shovel slot with a price above the
        // current sun cannot be used.
        Data_卡槽 卡槽 = Mannger_UI管理器.GetMannger.全局_当前选择卡槽;
        if (卡槽 != null && 卡槽.资源_单位 != null)
        {
            if (Mannger_UI管理器.GetMannger.资源_阳光 >= 卡槽.资源_价格)
            {
                // The shovel is recognised only by its prefab's object name, not by any flag on
                // the slot.
                if (卡槽.资源_单位.name == "Bt_铲子")
                {
                    //播放音效
                    输出.输出_音效(Mannger_UI管理器.GetMannger.音效_铲子[UnityEngine.Random.Range(0, Mannger_UI管理器.GetMannger.音效_铲子.Count)]);

                    //生成铲子
                    UnityEngine.Object.Instantiate(Mannger_UI管理器.GetMannger.全局_当前选择卡槽.资源_单位, transform.position + new Vector3(-1, 0.25f, 0), Quaternion.identity);

                    // In sandbox mode the shovel stays selected, so one selection can clear many
                    // cells.
                    if (!Mannger_UI管理器.GetMannger.沙盒模式)
                    {
                        //取消当前卡槽
                        Mannger_UI管理器.GetMannger.全局_当前选择卡槽 = null;
                        卡槽.选中 = false;
                        // This clears only the local reference; the global selection was already
                        // cleared just above.
                        卡槽 = null;

                    }
                    //开始铲除
                    if (Camera.main.ScreenToWorldPoint(Input.mousePosition).y >= transform.position.y)
                    {
                        // The click height picks the removal order. At or above the cell's centre
                        // the order is normal, shell, base. Below the centre it is shell, normal,
                        // base. Example: for a normal unit inside a shell on a base, an upper
                        // click removes the normal unit and a lower click removes the shell.
                        bool 判断_最上 = false;
                        // The probe point matches the spawn point used when planting, so it finds
                        // the units this cell planted.
                        Collider2D[] 格子上单位表4 = Physics2D.OverlapPointAll(transform.position + new Vector3(0, -0.5f, 0));
                        for (int i = 0; i < 格子上单位表4.Length; i++)
                        {
                            // Only colliders tagged "单位" are considered. Projectiles and other
                            // triggers at the same point are ignored.
                            if (格子上单位表4[i].tag == "单位")
                            {
                                Data_单位主属性 单位 = 格子上单位表4[i].GetComponent<Data_单位主属性>();
                                if (单位 != null)
                                {
                                    // Units that do not occupy a cell slot are never shoveled.
                                    if (单位.判断_占据格子)
                                    {
                                        if (!单位.特性_不能被铲掉)
                                        {
                                            if (单位.种植判断_普通)
                                            {
                                                // The unit is marked by setting 铲除 and zeroing its
                                                // current health; it is not destroyed here.
                                                单位.铲除 = true;
                                                单位.生命值_当前值 = 0;
                                                判断_最上 = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Each later pass runs only if the passes before it removed nothing, so at
                        // most one unit goes per click. Each pass stops at its first match.
                        if (!判断_最上)
                        {
                            for (int i = 0; i < 格子上单位表4.Length; i++)
                            {
                                if (格子上单位表4[i].tag == "单位")
                                {
                                    Data_单位主属性 单位 = 格子上单位表4[i].GetComponent<Data_单位主属性>();
                                    if (单位 != null)
                                    {
                                        if (单位.判断_占据格子)
                                        {
                                            if (!单位.特性_不能被铲掉)
                                            {
                                                if (单位.种植判断_外壳)
                                                {
                                                    单位.铲除 = true;
                                                    单位.生命值_当前值 = 0;
                                                    判断_最上 = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // This is the last pass, so its hit does not set 判断_最上.
                        if (!判断_最上)
                        {
                            for (int i = 0; i < 格子上单位表4.Length; i++)
                            {
                                if (格子上单位表4[i].tag == "单位")
                                {
                                    Data_单位主属性 单位 = 格子上单位表4[i].GetComponent<Data_单位主属性>();
                                    if (单位 != null)
                                    {
                                        if (单位.判断_占据格子)
                                        {
                                            if (!单位.特性_不能被铲掉)
                                            {
                                                if (单位.种植判断_底座)
                                                {
                                                    单位.铲除 = true;
                                                    单位.生命值_当前值 = 0;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Lower-half click: shells are tried first so that clicking low on a
                        // shelled unit peels the shell.
                        bool 判断_最上 = false;
                        Collider2D[] 格子上单位表4 = Physics2D.OverlapPointAll(transform.position + new Vector3(0, -0.5f, 0));
                        for (int i = 0; i < 格子上单位表4.Length; i++)
                        {
                            if (格子上单位表4[i].tag == "单位")
                            {
                                Data_单位主属性 单位 = 格子上单位表4[i].GetComponent<Data_单位主属性>();
                                if (单位 != null)
                                {
                                    if (单位.判断_占据格子)
                                    {
                                        if (!单位.特性_不能被铲掉)
                                        {
                                            if (单位.种植判断_外壳)
                                            {
                                                单位.铲除 = true;
                                                单位.生命值_当前值 = 0;
                                                判断_最上 = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (!判断_最上)
                        {
                            for (int i = 0; i < 格子上单位表4.Length; i++)
                            {
                                if (格子上单位表4[i].tag == "单位")
                                {
                                    Data_单位主属性 单位 = 格子上单位表4[i].GetComponent<Data_单位主属性>();
                                    if (单位 != null)
                                    {
                                        if (单位.判断_占据格子)
                                        {
                                            if (!单位.特性_不能被铲掉)
                                            {
                                                if (单位.种植判断_普通)
                                                {
                                                    单位.铲除 = true;
                                                    单位.生命值_当前值 = 0;
                                                    判断_最上 = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (!判断_最上)
                        {
                            for (int i = 0; i < 格子上单位表4.Length; i++)
                            {
                                if (格子上单位表4[i].tag == "单位")
                                {
                                    Data_单位主属性 单位 = 格子上单位表4[i].GetComponent<Data_单位主属性>();
                                    if (单位 != null)
                                    {
                                        if (单位.判断_占据格子)
                                        {
                                            if (!单位.特性_不能被铲掉)
                                            {
                                                if (单位.种植判断_底座)
                                                {
                                                    单位.铲除 = true;
                                                    单位.生命值_当前值 = 0;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Only when this becomes true does anything get planted, sound played or sun
                    // spent.
                    bool 条件判断_叠加 = false;//需要使用紫卡种植本来不能种植
                    bool 种植判断_咖啡豆 = false;
                    // Green cards use the ordinary placement rules in 条件判断, which also set the
                    // placement fields.
                    if (卡槽.绿卡)
                    {
                        if (条件判断(卡槽))
                        {
                            条件判断_叠加 = true;
                        }
                    }
                    // Purple cards throw away any green result. They plant only when sandbox
                    // stacking is on or when a matching lower unit is found and destroyed below.
                    // Example: a 机枪豌豆 card over a 双重豌豆 replaces it; over empty ground it does
                    // nothing.
                    if (卡槽.紫卡)
                    {
                        //清理上方
                        条件判断_叠加 = false;
                        if (Mannger_UI管理器.GetMannger.沙盒数据_植物叠加)
                        {
                            条件判断_叠加 = true;
                        }
                        // The loop does not stop at the first match, so every matching unit at the
                        // point is destroyed.
                        Collider2D[] 格子上单位表4 = Physics2D.OverlapPointAll(transform.position + new Vector3(0, -0.5f, 0));
                        for (int i = 0; i < 格子上单位表4.Length; i++)
                        {
                            if (格子上单位表4[i].tag == "单位")
                            {
                                Data_单位主属性 单位 = 格子上单位表4[i].GetComponent<Data_单位主属性>();
                                if (单位.判断_占据格子)
                                {
                                    // Each rule pairs the card's unit tag with the tag of the unit
                                    // it replaces. The tag is read from the card's prefab every
                                    // time.
                                    if (卡槽.资源_单位.GetComponent<Data_单位主属性>().标签 == "荆棘魔地刺" && 单位.标签 == "荆棘地刺")
                                    {
                                        条件判断_叠加 = true;
                                        UnityEngine.Object.Destroy(单位.gameObject);
                                    }
                                    if (卡槽.资源_单位.GetComponent<Data_单位主属性>().标签 == "荆棘刺王蓟" && 单位.标签 == "荆棘射手")
                                    {
                                        条件判断_叠加 = true;
                                        UnityEngine.Object.Destroy(单位.gameObject);
                                    }
                                    if (卡槽.资源_单位.GetComponent<Data_单位主属性>().标签 == "机枪豌豆" && 单位.标签 == "双重豌豆")
                                    {
                                        条件判断_叠加 = true;
                                        UnityEngine.Object.Destroy(单位.gameObject);
                                    }
                                    if (卡槽.资源_单位.GetComponent<Data_单位主属性>().标签 == "忧郁菇" && 单位.标签 == "大喷菇")
                                    {
                                        条件判断_叠加 = true;
                                        // The replaced 大喷菇's coffee-bean state is kept and copied
                                        // onto the new 忧郁菇 after it is spawned.
                                        种植判断_咖啡豆 = 单位.特性_使用咖啡豆;
                                        UnityEngine.Object.Destroy(单位.gameObject);
                                    }
                                    // 狙击豌豆 is the one rule that uses traits instead of a tag: it
                                    // replaces any green-card pea that sits in the normal slot.
                                    if (卡槽.资源_单位.GetComponent<Data_单位主属性>().标签 == "狙击豌豆" && 单位.种族_豌豆 && 单位.绿卡 && 单位.种植判断_普通)
                                    {
                                        条件判断_叠加 = true;
                                        UnityEngine.Object.Destroy(单位.gameObject);
                                    }
                                    if (卡槽.资源_单位.GetComponent<Data_单位主属性>().标签 == "双子向日葵" && 单位.标签 == "向日葵")
                                    {
                                        条件判断_叠加 = true;
                                        UnityEngine.Object.Destroy(单位.gameObject);
                                    }
                                    if (卡槽.资源_单位.GetComponent<Data_单位主属性>().标签 == "冰西瓜投手" && 单位.标签 == "西瓜投手")
                                    {
                                        条件判断_叠加 = true;
                                        UnityEngine.Object.Destroy(单位.gameObject);
                                    }
                                    if (卡槽.资源_单位.GetComponent<Data_单位主属性>().标签 == "燃爆机关豌豆" && 单位.标签 == "燃爆豌豆")
                                    {
                                        条件判断_叠加 = true;
                                        UnityEngine.Object.Destroy(单位.gameObject);
                                    }
                                }
                            }
                        }
                    }
                    if (条件判断_叠加)
                    {
                        //播放音效
                        Mannger_UI管理器 UI管理器 = Mannger_UI管理器.GetMannger;
                        // Air-only placement leaves 种植类型 at "地面" and so uses the ground sound. Any
                        // other value plays no sound.
                        if (种植类型 == "地面")
                        {
                            输出.输出_音效(UI管理器.音效_种植植物[UnityEngine.Random.Range(0, UI管理器.音效_种植植物.Count)]);
                        }
                        if (种植类型 == "水中")
                        {
                            输出.输出_音效(UI管理器.音效_种植植物_水中[UnityEngine.Random.Range(0, UI管理器.音效_种植植物_水中.Count)]);
                        }
                        //判断种植物是否要实例化
                        if (!不种植实体)
                        {
                            //实例化，初始化
                            GameObject 植物 = UnityEngine.Object.Instantiate(UI管理器.全局_当前选择卡槽.资源_单位, transform.position + new Vector3(0, -0.5f, 0), Quaternion.identity);
                            // The new unit is created from the globally selected slot at the same
                            // point used to probe the cell.
                            Data_单位主属性 植物属性 = 植物.GetComponent<Data_单位主属性>();

                            // Moving units are placed 0.3 lower than static ones.
                            if (植物属性.判断_移动型单位)
                            {
                                植物属性.transform.position += new Vector3(0, -0.3f, 0);
                            }
                            // This is false unless a 大喷菇 was replaced above, so other plants
                            // always start without the coffee-bean trait.
                            植物属性.特性_使用咖啡豆 = 种植判断_咖啡豆;
                            // 承载者 is set together with 水路承载 in 条件判断, so it is non-null here on
                            // that path.
                            if (水路承载)
                            {
                                植物属性.特性_可下水 = true;
                                植物属性.判断_高度 = 种植高度;
                                承载者.承载单位.Add(植物属性);
                            }
                            // Each numeric sandbox override applies only when its input box has
                            // text. The three boolean flags are always copied.
                            if (UI管理器.沙盒模式)
                            {
                                植物属性.判断_阵营 = UI管理器.沙盒数据_阵营;
                                植物属性.判断_前进方向 = UI管理器.沙盒数据_方向;
                                // The single health box sets both the maximum and the current
                                // value. The armour box does the same for both armour values.
                                if (UI管理器.沙盒数据栏_生命值.text != "")
                                {
                                    植物属性.生命值_上限值 = UI管理器.沙盒数据_生命值;
                                }
                                if (UI管理器.沙盒数据栏_生命值.text != "")
                                {
                                    植物属性.生命值_当前值 = UI管理器.沙盒数据_生命值;
                                }
                                if (UI管理器.沙盒数据栏_临界值.text != "")
                                {
                                    植物属性.生命值_临界值 = UI管理器.沙盒数据_临界值;
                                }
                                if (UI管理器.沙盒数据栏_防具值.text != "")
                                {
                                    植物属性.防具_上限值 = UI管理器.沙盒数据_防具值;
                                }
                                if (UI管理器.沙盒数据栏_防具值.text != "")
                                {
                                    植物属性.防具_当前值 = UI管理器.沙盒数据_防具值;
                                }
                                if (UI管理器.沙盒数据栏_攻击力.text != "")
                                {
                                    植物属性.攻击_伤害值 = UI管理器.沙盒数据_攻击力;
                                }
                                if (UI管理器.沙盒数据栏_移动速度.text != "")
                                {
                                    植物属性.移动_移动速度 = UI管理器.沙盒数据_移动速度;
                                }
                                if (UI管理器.沙盒数据栏_移动动画.text != "")
                                {
                                    植物属性.状态_移动动画 = UI管理器.沙盒数据_移动动画;
                                }
                                if (UI管理器.沙盒数据栏_攻击动画.text != "")
                                {
                                    植物属性.状态_攻击动画 = UI管理器.沙盒数据_攻击动画;
                                }
                                if (UI管理器.沙盒数据栏_攻击范围.text != "")
                                {
                                    植物属性.攻击_范围 = UI管理器.沙盒数据_攻击范围;
                                }
                                if (UI管理器.沙盒数据栏_尺寸.text != "")
                                {
                                    植物属性.属性修正_尺寸 = UI管理器.沙盒数据_尺寸;
                                }
                                植物属性.状态_无法移动 = UI管理器.沙盒数据_无法移动;
                                植物属性.状态_无法攻击 = UI管理器.沙盒数据_无法攻击;
                                植物属性.特征_无敌 = UI管理器.沙盒数据_无敌;
                            }
                            else
                            {
                                植物属性.判断_前进方向 = 方向;
                            }
                            //执行判断
                            List<Data_单位主属性> 植物表 = new List<Data_单位主属性>();
                            // The new unit is compared against all units registered in rows 1 to
                            // 6.
                            植物表.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(1));
                            植物表.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(2));
                            植物表.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(3));
                            植物表.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(4));
                            植物表.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(5));
                            植物表.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(6));


                            // Only pea units are affected. The first 豌豆教父 found within 4 units on
                            // both x and y buffs the new unit, and the loop then stops. Example: a
                            // godfather 3.5 away in x and 2 in y applies; one 4.2 away in x is
                            // skipped.
                            for (int 索引序号 = 0; 索引序号 < 植物表.Count; 索引序号++)
                            {
                                //判断单位是否存在
                                if (植物表[索引序号] != null)
                                {
                                    //判断种族
                                    if (植物属性.种族_豌豆)
                                    {
                                        if (植物表[索引序号].标签 == "豌豆教父")
                                        {
                                            //判断范围
                                            if (Mathf.Abs(植物表[索引序号].transform.position.x - 植物.transform.position.x) <= 4)
                                            {
                                                if (Mathf.Abs(植物表[索引序号].transform.position.y - 植物.transform.position.y) <= 4)
                                                {
                                                    AI_豌豆教父ai buff = 植物表[索引序号].GetComponent<AI_豌豆教父ai>();
                                                    if (buff != null)
                                                    {
                                                        buff.Buff(植物属性);
                                                    }
                                                    // The loop stops at the first godfather in range
                                                    // even if it has no AI_豌豆教父ai, so no further
                                                    // godfather is tried.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //减去阳光，取消当前卡槽，恢复冷却
                        if (!Mannger_UI管理器.GetMannger.沙盒模式)
                        {
                            // The price is read from the global selection before it is cleared. 卡槽
                            // refers to the same slot.
                            Mannger_UI管理器.GetMannger.资源_阳光 -= Mannger_UI管理器.GetMannger.全局_当前选择卡槽.资源_价格;
                            Mannger_UI管理器.GetMannger.全局_当前选择卡槽 = null;
                            卡槽.冷却_当前值 = 0;
                            卡槽.选中 = false;
                            卡槽 = null;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns whether the card may be placed on this cell and sets the placement fields as a side
    /// effect. With sandbox stacking on it returns true at once and leaves the fields unchanged
    /// from the previous call.
    /// </summary>
    bool 条件判断(Data_卡槽 data)
    {
        if (Mannger_UI管理器.GetMannger.沙盒数据_植物叠加)
        {
            return true;
        }
        // Defaults are restored each call so that a previous click's water carrier or snake-grass
        // state does not carry over.
        种植类型 = "地面";
        不种植实体 = false;
        水路承载 = false;
        种植高度 = 0;
        承载者 = null;
        bool 判断 = false;
        // When the card fits more than one cell type, the later checks overwrite 种植类型. For
        // example, a card allowed on ground and in water, on a cell allowing both, ends up as
        // "水中". 种植_所有 allows placement on any cell type.
        if (data.种植_地面单位 && 格子类型_地面可放置)
        {
            判断 = true;
            种植类型 = "地面";
        }
        if (data.种植_水中单位 && 格子类型_水中可放置)
        {
            判断 = true;
            种植类型 = "水中";
        }
        if (data.种植_空中单位 && 格子类型_空中可放置)
        {
            判断 = true;
        }
        if (data.种植_所有)
        {
            判断 = true;
        }
        //判断格子上单位
        Collider2D[] 格子上单位表 = Physics2D.OverlapPointAll(transform.position + new Vector3(0, -0.5f, 0));
        // Every unit on the cell is checked. A slot conflict returns false even if the cell type
        // matched above.
        for (int 索引序号2 = 0; 索引序号2 < 格子上单位表.Length; 索引序号2++)
        {
            if (格子上单位表[索引序号2].tag == "单位")
            {
                Data_单位主属性 单位数据 = 格子上单位表[索引序号2].GetComponent<Data_单位主属性>();
                // Placing 蛇草 on an existing 蛇草 with fewer than 3 heads adds a head instead of a
                // unit and returns at once. Example: a unit at 2 heads goes to 3; at 3 heads the
                // normal slot checks apply and usually reject it.
                if (data.资源_单位.GetComponent<Data_单位主属性>().标签 == "蛇草" && 单位数据.标签 == "蛇草")
                {
                    if (单位数据.GetComponent<Data_单位主属性>().状态_蛇草头 < 3)
                    {
                        不种植实体 = true;
                        单位数据.GetComponent<Data_单位主属性>().状态_蛇草头 += 1;
                        单位数据.GetComponent<AI_蛇草ai>().头改变();
                        return true;
                    }
                }
                // The card is refused when the unit already occupies the same slot layer (normal,
                // shell, base or coffee bean). Because the checks are an else-if chain, only the
                // first layer the unit has is compared.
                if (单位数据.判断_占据格子)
                {
                    if (单位数据.种植判断_普通 && data.种植_普通)
                    {
                        return false;
                    }
                    else if (单位数据.种植判断_外壳 && data.种植_外壳)
                    {
                        return false;
                    }
                    else if (单位数据.种植判断_底座 && data.种植_底座)
                    {
                        return false;
                    }
                    else if (单位数据.种植判断_咖啡豆 && data.种植_咖啡豆)
                    {
                        return false;
                    }
                    // A coffee-bean card is allowed on a unit whose state-machine string is "sj",
                    // even if the cell type did not match.
                    if (data.种植_咖啡豆 && 单位数据.状态机_状态 == "sj")
                    {
                        判断 = true;
                    }
                    //判断水路
                    if (data.种植_地面单位 || data.种植_水中单位)
                    {
                        // A non-base ground or water card may stand on a unit that carries water
                        // when the cell allows water. This is blocked if the card forbids water
                        // carriers or if the carrier is low-air or flying. The carrier's height
                        // and reference are kept for 点击.
                        if (!data.种植_底座 && 单位数据.底座_水承载 && 格子类型_水中可放置)
                        {
                            if (!data.资源_单位.GetComponent<Data_单位主属性>().种植判断_不能种植在水承载)
                            {
                                if (单位数据.判断_碰撞类型 != 单位_碰撞类型.低空 && 单位数据.判断_碰撞类型 != 单位_碰撞类型.飞行)
                                {
                                    种植类型 = "水中";
                                    判断 = true;
                                    水路承载 = true;
                                    种植高度 = 单位数据.判断_身高;
                                    承载者 = 单位数据;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Without a conflict, the result is true only if a cell-type match, the coffee-bean rule
        // or the water-carrier rule set it.
        return 判断;
    }
}
