/*
 * Acts as the losing line. An enemy unit (阵营 2) that enters it while the game speed is positive
 * and its health is above its critical value ends the game by calling 游戏失败.
 */
using UnityEngine;

public class Data_失败底线 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 > 0)
        {
            Data_单位主属性 单位 = collision.GetComponent<Data_单位主属性>();
            if (单位 != null)
            {
                if (单位.判断_阵营 == 2)
                {
                    // A unit at or below its critical health can cross the line without ending the
                    // game.
                    if (单位.生命值_当前值 > 单位.生命值_临界值)
                    {
                        Mannger_UI管理器.GetMannger.游戏结束 = true;
                        Mannger_UI管理器.GetMannger.游戏失败();
                    }
                }
            }
        }
    }
}
