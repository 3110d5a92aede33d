/*
 * Shows its sprite every frame, and on press registers itself as 当前选择图鉴 with the manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data_图鉴主属性 : MonoBehaviour
{
    public Image 显示图片;
    public Sprite 资源_图片;


    public string 资源_文字属性;
    public string 资源_文字简介;
    public string 资源_文字抗性;
    public string 资源_文字描述;



    private void Start()
    {
        
    }



    private void Update()
    {
        显示图片.sprite = 资源_图片;
    }



    public void 按下()
    {
        Mannger_图鉴管理器.GetMannger.当前选择图鉴 = this;
    }






}
