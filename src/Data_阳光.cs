/*
 * Handles one sun pickup. Sun falling from the sky drops at a constant speed to Y落点 and waits to
 * be picked up. Other sun is thrown up under gravity and collects itself on landing. 拾取阳光 adds 阳光值
 * once and switches the sun to flying toward the sun counter, where it is destroyed. Sun that is
 * never picked up fades out and is destroyed when its life runs out.
 */
using System.Collections.Generic;
using UnityEngine;

public class Data_阳光 : MonoBehaviour
{
    public bool 拾取状态;
    public int 阳光值;
    public float 尺寸;

    public float X速度;
    public float Y速度;
    public float Y落点;
    public bool 从天而降;

    
    public SpriteRenderer 光芒;
    public SpriteRenderer 阳光内核;

    public List<AudioClip> 音效_拾取 = new List<AudioClip>();
    private float 生命周期 = 4;
    // Start is called before the first frame update
    void Start()
    {
        if (从天而降)
        {
            Y速度 = -1f;
        }
        else
        {
            // The integer overload is used, so the sideways speed is one of -3 to 2.
            X速度 = UnityEngine.Random.Range(-3, 3);
            Y速度 = 8f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        光芒.transform.Rotate(new Vector3(0, 0, -1) * 50 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);
        if (拾取状态)
        {
            if(Mannger_UI管理器.GetMannger != null)
            {
                // The counter's UI position is treated as a screen point and converted to world
                // space, with z zeroed so the distance check is on the 2D plane.
                Vector3 阳光框位置 = Camera.main.ScreenToWorldPoint(Mannger_UI管理器.GetMannger.UI_阳光框.transform.position);
                阳光框位置.z = 0;
                // The move eases toward the counter, is not scaled by game speed, and ends once
                // within 1 unit.
                transform.position = Vector3.Lerp(transform.position, 阳光框位置, Time.deltaTime * 3f);
                //删除
                if (Vector3.Distance(transform.position, 阳光框位置) < 1)
                {
                    Destroy(gameObject);
                }
            }
            
        }
        else
        {
            transform.Translate(new Vector2(X速度, 0) * 尺寸 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);
            transform.Translate(new Vector2(0, Y速度) * 尺寸 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);

            if (transform.position.y < Y落点)
            {
                transform.position = new Vector2(transform.position.x, Y落点);
                if (!从天而降 && !拾取状态)
                {
                    拾取阳光();
                }
            }
            if (!从天而降)
            {
                Y速度 -= 20 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
                X速度 = Mathf.Lerp(X速度, 0, Time.deltaTime * 2);
            }
            
            // A life of 4 at 0.3 per second lasts about 13.3 seconds at speed 1. The last 3.3
            // seconds or so are the fade.
            生命周期 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 * 0.3f;
            if (生命周期 <= 1)
            {
                阳光内核.color = new Color(1, 1, 1, 生命周期);
                光芒.color = new Color(1, 1, 1, 生命周期);
            }
            if (生命周期 <= 0)
            {
                Destroy(gameObject);
            }
        }
        
        
    }
    public void 拾取阳光()
    {
        // This guard makes repeat calls add no sun and play no sound.
        if (!拾取状态)
        {
            拾取状态 = true;
            Mannger_UI管理器.GetMannger.资源_阳光 += 阳光值;
            //播放音效
            输出.输出_音效(音效_拾取[UnityEngine.Random.Range(0, 音效_拾取.Count)]);
        }
    }
}
