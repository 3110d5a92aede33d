using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The encyclopedia manager. Its panel shows the picture and the four texts of the current entry.
/// </summary>
public class Mannger_图鉴管理器 : MonoBehaviour
{
    public static Mannger_图鉴管理器 GetMannger;

    public Data_图鉴主属性 当前选择图鉴;

    public Image UI_图鉴图像;
    public Text UI_图鉴属性;
    public Text UI_图鉴简介;
    public Text UI_图鉴抗性;
    public Text UI_图鉴描述;

    void Awake()
    {
        GetMannger = this;
    }

    void Update()
    {
        if (当前选择图鉴 != null)
        {
            UI_图鉴图像.sprite = 当前选择图鉴.资源_图片;
            UI_图鉴属性.text = 当前选择图鉴.资源_文字属性;
            UI_图鉴简介.text = 当前选择图鉴.资源_文字简介;
            UI_图鉴抗性.text = 当前选择图鉴.资源_文字抗性;
            UI_图鉴描述.text = 当前选择图鉴.资源_文字描述;
        }
    }
}
