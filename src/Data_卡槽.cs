/*
 * Drives one card slot in a card UI, both its per-frame look and its reaction to clicks. The four
 * 模式_ flags pick the behaviour. Pick-mode slots copy their card data into the first empty slot of
 * the manager's UI_卡牌框集 and link to it through 选卡关联. Battle-mode slots recompute price and
 * cooldown every frame and become the global selection when clicked, if they are ready and 资源_阳光
 * covers the price. Update only reads this shared state to set sprites, colours, the cooldown mask
 * and the price text, so a click's changes show from the next frame on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Data_卡槽 : MonoBehaviour
{
    /// <summary>
    /// The mode flags are tested independently in both Update and 点击, not as else-if, so a slot
    /// with several flags set runs every matching branch.
    /// </summary>
    public bool 模式_战斗框;
    public bool 模式_选卡框;
    public bool 模式_被选卡框;
    public bool 模式_信息框;
    /// <summary>
    /// 选中 darkens the slot to 0.3 grey in Update. In battle and info modes it also shows UI_选择显示.
    /// </summary>
    public bool 选中;
    /// <summary>
    /// These frame flags are read only while 蓝卡 is false. If both 紫卡 and 绿卡 are set, 绿卡 wins
    /// because it is assigned second.
    /// </summary>
    public bool 紫卡;
    public bool 蓝卡;
    public bool 绿卡;
    /// <summary>
    /// When true, a battle-mode click is ignored without any sound. It also disables the 霸王蕉 count.
    /// </summary>
    public bool 无法使用;
    /// <summary>
    /// Two-way link: a pick-mode slot and the slot it filled point at each other, and both links
    /// are cleared together on deselect.
    /// </summary>
    public Data_卡槽 选卡关联;
    public Text UI_价格;
    public Image UI_图像;
    public Image UI_图像框;
    public Image UI_冷却遮罩;
    public Image UI_选择显示;
    /// <summary>
    /// 资源_初始价格 is the base price. In battle mode 资源_价格 is reset from it every frame before any
    /// discount is applied.
    /// </summary>
    public int 资源_初始价格;
    public int 资源_价格;
    public Sprite 资源_图像;
    /// <summary>
    /// Alternate sprite that Start swaps into 资源_图像 under the 霸王蕉 condition.
    /// </summary>
    public Sprite 资源_图像2;
    public GameObject 资源_单位;
    public string 资源_信息文字;
    /// <summary>
    /// 冷却_当前值 counts up to 冷却_上限值, and the card counts as ready only when the two are equal.
    /// </summary>
    public float 冷却_上限值;
    public float 冷却_当前值;
    public bool 种植_地面单位;
    public bool 种植_水中单位;
    public bool 种植_空中单位;
    public bool 种植_所有;
    public bool 种植_普通;
    public bool 种植_外壳;
    public bool 种植_底座;
    public bool 种植_咖啡豆;



    /// <summary>
    /// Only a unit tagged 霸王蕉 in 无尽模式, with the PlayerPrefs key 无尽存档_霸王蕉 equal to 1, gets price
    /// 300, the alternate sprite, and 无法使用 cleared.
    /// </summary>
    private void Start()
    {
        if (资源_单位 != null)
        {
            Data_单位主属性 zizhushuxing = 资源_单位.GetComponent<Data_单位主属性>();
            if (zizhushuxing != null)
            {
                if (zizhushuxing.标签 == "霸王蕉")
                {
                    if (Mannger_UI管理器.GetMannger.无尽模式)
                    {
                        if (PlayerPrefs.GetInt("无尽存档_霸王蕉") == 1)
                        {
                            资源_初始价格 = 300;
                            资源_价格 = 300;
                            资源_图像 = 资源_图像2;
                            无法使用 = false;
                		}
                    }
                }
            }
        }
        // Runs one Update straight away so the slot's sprite, colours and price text are set
        // before the first frame draws.
        Update();
    }




    private void Update()
    {
        if (!蓝卡)
        {
            if (紫卡)
            {
                UI_图像框.sprite = Mannger_UI管理器.GetMannger.卡槽图像_紫卡;
            }
            if (绿卡)
            {
                UI_图像框.sprite = Mannger_UI管理器.GetMannger.卡槽图像_绿卡;
            }
        }
        



        // Price is rebuilt from 资源_初始价格 every frame, so discounts never accumulate across frames.
        if (模式_战斗框 && 资源_单位 != null)
        {
            资源_价格 = 资源_初始价格;
            Data_单位主属性 zizhushuxing = 资源_单位.GetComponent<Data_单位主属性>();
            if (zizhushuxing != null)
            {
                // Each 迅猛萝幼苗 found in unit sets 1 to 6 cuts 10 off the price, which is clamped at
                // 0. Example: a base of 50 with 3 of them gives 20, and with 6 the loop stops at
                // the fifth, where the price hits 0.
                if (zizhushuxing.标签 == "迅猛萝猎手")
                {
                    List<Data_单位主属性> shuju1 = new List<Data_单位主属性>();
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(1) != null) { shuju1.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(1)); }
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(2) != null) { shuju1.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(2)); }
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(3) != null) { shuju1.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(3)); }
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(4) != null) { shuju1.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(4)); }
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(5) != null) { shuju1.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(5)); }
                    if (Mannger_游戏管理器.GetMannger.单位集_获取(6) != null) { shuju1.AddRange(Mannger_游戏管理器.GetMannger.单位集_获取(6)); }

                    for (int i = 0; i < shuju1.Count; i++)
                    {
                        if (shuju1[i] != null)
                        {
                            if (shuju1[i].标签 == "迅猛萝幼苗")
                            {
                                资源_价格 = 资源_价格 - 10;
                                if (资源_价格 <= 0)
                                {
                                    资源_价格 = 0;
                                    break;
                                }
                            }
                        }
                    }
                }
            }


            // Cooldown advances with game speed and is clamped to the limit. Example: a limit of
            // 7.5 at speed 2 fills in 3.75 seconds.
            if (冷却_当前值 < 冷却_上限值)
            {
                冷却_当前值 += Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
            }
            if (冷却_当前值 > 冷却_上限值)
            {
                冷却_当前值 = 冷却_上限值;
            }
            if (UI_冷却遮罩 != null)
            {
                // The mask shows the remaining fraction. Example: 3 of 12 done gives 0.75.
                UI_冷却遮罩.fillAmount = 1 - 冷却_当前值 / 冷却_上限值;
            }
        }
        else
        {
            if (UI_冷却遮罩 != null)
            {
                // Non-battle slots, and empty battle slots, never show the cooldown mask.
                UI_冷却遮罩.fillAmount = 0;
            }
        }
        // The highlight is hidden every frame and re-enabled further down only while selected.
        // This order keeps it from lingering after deselection.
        if (UI_选择显示 != null)
        {
            UI_选择显示.gameObject.SetActive(false);
        }

        // Empty slots hide their image and price, except in info mode, which always shows them.
        if (资源_单位 == null && 模式_信息框 == false)
        {
            UI_图像.sprite = null;
            if (UI_图像 != null)
            {
                UI_图像.gameObject.SetActive(false);
            }
            if (UI_价格 != null)
            {
                UI_价格.gameObject.SetActive(false);
            }
        }
        else
        {
            UI_图像.sprite = 资源_图像;
            if (UI_图像 != null)
            {
                UI_图像.gameObject.SetActive(true);
            }
            if (UI_价格 != null)
            {
                UI_价格.gameObject.SetActive(true);
            }
            if (模式_信息框)
            {
                if (选中)
                {
                    UI_图像.color = new Color(0.3f, 0.3f, 0.3f);
                    UI_图像框.color = new Color(0.3f, 0.3f, 0.3f);
                    UI_选择显示.gameObject.SetActive(true);
                }
                else
                {
                    UI_图像.color = new Color(1, 1, 1);
                    UI_图像框.color = new Color(1, 1, 1);
                }
            }
            if (模式_战斗框)
            {
                if (UI_图像 != null && 资源_图像 != null)
                {
                    // A ready, affordable card is white, or 0.3 grey when selected. Otherwise it
                    // is 0.5 grey whatever its selection state.
                    if (冷却_当前值 >= 冷却_上限值 && Mannger_UI管理器.GetMannger.资源_阳光 >= 资源_价格)
                    {
                        if (选中)
                        {
                            UI_图像.color = new Color(0.3f, 0.3f, 0.3f);
                            UI_图像框.color = new Color(0.3f, 0.3f, 0.3f);
                            UI_选择显示.gameObject.SetActive(true);
                        }
                        else
                        {
                            UI_图像.color = new Color(1, 1, 1);
                            UI_图像框.color = new Color(1, 1, 1);
                        }
                    }
                    else
                    {
                        UI_图像.color = new Color(0.5f, 0.5f, 0.5f);
                        UI_图像框.color = new Color(0.5f, 0.5f, 0.5f);
                    }
                }
            }
            // Pick mode only darkens the slot and never shows UI_选择显示.
            if (模式_选卡框)
            {
                if (选中)
                {
                    UI_图像.color = new Color(0.3f, 0.3f, 0.3f);
                    UI_图像框.color = new Color(0.3f, 0.3f, 0.3f);
                }
                else
                {
                    UI_图像.color = new Color(1, 1, 1);
                    UI_图像框.color = new Color(1, 1, 1);
                }
            }
        }

        // In battle mode the price text turns red when 资源_阳光 is below the price.
        if (UI_价格 != null)
        {
            UI_价格.text = 资源_价格.ToString();
            if (模式_战斗框)
            {
                if (Mannger_UI管理器.GetMannger.资源_阳光 >= 资源_价格)
                {
                    UI_价格.color = new Color(1, 1, 1);
                }
                else
                {
                    UI_价格.color = new Color(1, 0.25f, 0.25f);
                }
            }
        }





    }




    /// <summary>
    /// Click handler. Each mode flag is checked in turn, so branches can combine as described for
    /// the flags above.
    /// </summary>
    public void 点击()
    {
        if (模式_选卡框)
        {
            // Deselecting in pick mode clears the info panel, resets the linked slot to empty
            // defaults (绿卡 true, the rest false or null), breaks both links and plays a random
            // pick sound.
            if (选中)
            {
                Mannger_UI管理器.GetMannger.UI_选卡信息图像.sprite = null;
                Mannger_UI管理器.GetMannger.UI_选卡信息图像.color = new Color(1, 1, 1, 0);
                Mannger_UI管理器.GetMannger.UI_选卡信息文字.text = "";

                选卡关联.资源_单位 = null;
                选卡关联.资源_价格 = 0;
                选卡关联.资源_图像 = null;
                选卡关联.资源_图像2 = null;
                选卡关联.资源_信息文字 = null;
                选卡关联.冷却_上限值 = 0;
                选卡关联.冷却_当前值 = 0;
                选卡关联.紫卡 = false;
                选卡关联.绿卡 = true;
                选卡关联.种植_地面单位 = false;
                选卡关联.种植_水中单位 = false;
                选卡关联.种植_空中单位 = false;
                选卡关联.种植_所有 = false;
                选卡关联.种植_普通 = false;
                选卡关联.种植_外壳 = false;
                选卡关联.种植_底座 = false;
                选卡关联.种植_咖啡豆 = false;
                选卡关联.无法使用 = false;
                选中 = false;
                选卡关联.选卡关联 = null;
                选卡关联 = null;
                输出.输出_音效(Mannger_UI管理器.GetMannger.音效_选取卡槽[Random.Range(0, Mannger_UI管理器.GetMannger.音效_选取卡槽.Count)]);
            }
            else
            {
                // Selecting fills the first slot in UI_卡牌框集 with no 资源_单位. 资源_初始价格 and 蓝卡 are not
                // among the copied fields. If no slot is empty, nothing changes and no sound
                // plays.
                List<Data_卡槽> shuju = Mannger_UI管理器.GetMannger.UI_卡牌框集;
                for (int i = 0; i < shuju.Count; i++)
                {
                    if (shuju[i].资源_单位 == null)
                    {
                        Mannger_UI管理器.GetMannger.UI_选卡信息图像.sprite = 资源_图像;
                        Mannger_UI管理器.GetMannger.UI_选卡信息图像.color = new Color(1, 1, 1, 1);
                        Mannger_UI管理器.GetMannger.UI_选卡信息文字.text = 资源_信息文字;

                        选中 = true;
                        选卡关联 = shuju[i];
                        shuju[i].选卡关联 = this;
                        shuju[i].资源_单位 = 资源_单位;
                        shuju[i].资源_价格 = 资源_价格;
                        shuju[i].资源_图像 = 资源_图像;
                        shuju[i].资源_图像2 = 资源_图像2;
                        shuju[i].资源_信息文字 = 资源_信息文字;
                        shuju[i].冷却_上限值 = 冷却_上限值;
                        shuju[i].冷却_当前值 = 冷却_当前值;
                        shuju[i].紫卡 = 紫卡;
                        shuju[i].绿卡 = 绿卡;
                        shuju[i].种植_地面单位 = 种植_地面单位;
                        shuju[i].种植_水中单位 = 种植_水中单位;
                        shuju[i].种植_空中单位 = 种植_空中单位;
                        shuju[i].种植_所有 = 种植_所有;
                        shuju[i].种植_普通 = 种植_普通;
                        shuju[i].种植_外壳 = 种植_外壳;
                        shuju[i].种植_底座 = 种植_底座;
                        shuju[i].种植_咖啡豆 = 种植_咖啡豆;
                        shuju[i].无法使用 = 无法使用;
            
                        输出.输出_音效(Mannger_UI管理器.GetMannger.音效_选取卡槽[Random.Range(0, Mannger_UI管理器.GetMannger.音效_选取卡槽.Count)]);
                        break;
                    }
                }
            }
        }
        // Info mode only toggles 选中 and shows or clears this card's image and text in the shared
        // info panel.
        if (模式_信息框)
        {
            if (选中)
            {
                选中 = false;
                Mannger_UI管理器.GetMannger.UI_选卡信息图像.sprite = null;
                Mannger_UI管理器.GetMannger.UI_选卡信息图像.color = new Color(1, 1, 1, 0);
                Mannger_UI管理器.GetMannger.UI_选卡信息文字.text = "";
            }
            else
            {
                选中 = true;
                Mannger_UI管理器.GetMannger.UI_选卡信息图像.sprite = 资源_图像;
                Mannger_UI管理器.GetMannger.UI_选卡信息图像.color = new Color(1, 1, 1, 1);
                Mannger_UI管理器.GetMannger.UI_选卡信息文字.text = 资源_信息文字;
            }
        }
        // Clicking a filled slot empties it and unselects its source slot through 选卡关联. This needs
        // that link to be set whenever 资源_单位 is.
        if (模式_被选卡框)
        {
            if (资源_单位 != null)
            {
                Mannger_UI管理器.GetMannger.UI_选卡信息图像.sprite = null;
                Mannger_UI管理器.GetMannger.UI_选卡信息图像.color = new Color(1, 1, 1, 0);
                Mannger_UI管理器.GetMannger.UI_选卡信息文字.text = "";

                选卡关联.选中 = false;

                资源_单位 = null;
                资源_价格 = 0;
                资源_图像 = null;
                资源_图像2 = null;
                资源_信息文字 = null;
                冷却_上限值 = 0;
                冷却_当前值 = 0;
                紫卡 = false;
                绿卡 = true;
                种植_地面单位 = false;
                种植_水中单位 = false;
                种植_空中单位 = false;
                种植_所有 = false;
                种植_普通 = false;
                种植_外壳 = false;
                种植_底座 = false;
                种植_咖啡豆 = false;
                选卡关联 = null;
                无法使用 = false;
                输出.输出_音效(Mannger_UI管理器.GetMannger.音效_选取卡槽[Random.Range(0, Mannger_UI管理器.GetMannger.音效_选取卡槽.Count)]);
            }
        }
        // Outside 沙盒模式, once two or more objects tagged 单位 carry the 霸王蕉 label, 霸王蕉已满 makes the
        // click do nothing at all.
        if (模式_战斗框 && 资源_单位 != null)
        {
            bool 霸王蕉已满 = false;

            Data_单位主属性 zizhushuxing = 资源_单位.GetComponent<Data_单位主属性>();
            if (zizhushuxing != null)
            {
                if (zizhushuxing.标签 == "霸王蕉" && 无法使用 == false)
                {
                    if (Mannger_UI管理器.GetMannger.沙盒模式 == false)
                    {
                        GameObject[] shuju = GameObject.FindGameObjectsWithTag("单位");
                        int 霸王蕉数量 = 0;
                        for (int i = 0; i < shuju.Length; i++)
                        {
                            Data_单位主属性 zizhushuxing2 = shuju[i].GetComponent<Data_单位主属性>();
                            if (zizhushuxing2 != null)
                            {
                                if (zizhushuxing2.标签 == "霸王蕉")
                                {
                                    霸王蕉数量 += 1;
                                    if (霸王蕉数量 >= 2)
                                    {
                                        霸王蕉已满 = true; break;
                                    }
                                }
                            }
                        }
                    }

                }
            }


            if (无法使用 == false)
            {
                if (霸王蕉已满 == false)
                {
                    // The card must be both cooled down and affordable. Otherwise the error sound
                    // plays.
                    if (冷却_当前值 >= 冷却_上限值 && Mannger_UI管理器.GetMannger.资源_阳光 >= 资源_价格)
                    {
                        Transform trs = transform.parent;
                        // Clears 选中 on every sibling under the same parent, which needs each
                        // sibling to carry a Data_卡槽.
                        for (int i = 0; i < trs.childCount; i++)
                        {
                            if (trs.GetChild(i) != this.transform)
                            {
                                trs.GetChild(i).GetComponent<Data_卡槽>().选中 = false;
                            }
                        }

                        if (选中 == false)
                        {
                            // Clicking toggles selection. A selected card becomes 全局_当前选择卡槽, and
                            // in 沙盒模式 its stats fill the data fields, with 尺寸 scaled by 100 (1.2
                            // shows as 120).
                            Mannger_UI管理器.GetMannger.全局_当前选择卡槽 = this;
                            选中 = true;

                            //选择时会显示攻击力等信息
                            {
                                Mannger_UI管理器 mannger = Mannger_UI管理器.GetMannger;
                                if (mannger.沙盒模式)
                                {
                                    Data_单位主属性 zizhushuxing3 = 资源_单位.GetComponent<Data_单位主属性>();
                                    if (zizhushuxing3 != null)
                                    {
                                        mannger.沙盒数据栏_生命值.text = zizhushuxing3.生命值_上限值.ToString();
                                        mannger.沙盒数据栏_临界值.text = zizhushuxing3.生命值_临界值.ToString();
                                        mannger.沙盒数据栏_防具值.text = zizhushuxing3.防具_上限值.ToString();
                                        mannger.沙盒数据栏_攻击力.text = zizhushuxing3.攻击_伤害值.ToString();
                                        mannger.沙盒数据栏_移动速度.text = zizhushuxing3.移动_移动速度.ToString();
                                        mannger.沙盒数据栏_攻击范围.text = zizhushuxing3.攻击_范围.ToString();
                                        mannger.沙盒数据栏_尺寸.text = (zizhushuxing3.属性修正_尺寸 * 100).ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Deselecting clears the global selection and, in 沙盒模式, blanks every
                            // stat field.
                            Mannger_UI管理器.GetMannger.全局_当前选择卡槽 = null;
                            选中 = false;
                            {
                                Mannger_UI管理器 mannger = Mannger_UI管理器.GetMannger;
                                if (mannger.沙盒模式)
                                {
                                    mannger.沙盒数据栏_生命值.text = "";
                                    mannger.沙盒数据栏_临界值.text = "";
                                    mannger.沙盒数据栏_防具值.text = "";
                                    mannger.沙盒数据栏_攻击力.text = "";
                                    mannger.沙盒数据栏_移动速度.text = "";
                                    mannger.沙盒数据栏_攻击范围.text = "";
                                    mannger.沙盒数据栏_尺寸.text = "";
                                }
                            }
                        }
                    }
                    else
                    {
                        输出.输出_音效(Mannger_UI管理器.GetMannger.音效_错误[Random.Range(0, Mannger_UI管理器.GetMannger.音效_错误.Count)]);
                    }
                }

            }


        }




    }










}
