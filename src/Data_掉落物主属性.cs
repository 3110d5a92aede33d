/*
 * Makes a dropped item fly out with a random sideways speed, upward speed and spin. It falls under
 * gravity, bounces off its landing height, fades and is destroyed. If it lands on a "水路" collider,
 * it splashes and is destroyed at once. The root moves only horizontally while the child 图像
 * carries the height and rotation, so the root's position stays on the ground line for sorting and
 * the water probe.
 */
using System.Collections.Generic;
using UnityEngine;

public class Data_掉落物主属性 : MonoBehaviour
{
    public Transform 图像;

    public float 尺寸;
    public float Y落点;

    public float Y速度;
    public float Y厚度;
    public float X速度;
    public float R速度;

    public int 落地次数;
    public float 生命周期 = 3;
    // Start is called before the first frame update
    void Start()
    {
        Y速度 = UnityEngine.Random.Range(3f, 5f);
        X速度 = UnityEngine.Random.Range(-4f, 4f);
        R速度 = UnityEngine.Random.Range(-1f, 1f);
        if (R速度 > 0)
        {
            // The first draw only picks a direction: a positive value gives an integer spin from
            // 200 up to 399, otherwise the negative range is used.
            R速度 = UnityEngine.Random.Range(200, 400);
        }
        else
        {
            R速度 = UnityEngine.Random.Range(-200, -400);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Lower items are drawn in front. Example: a root at y = -2 gives order 300, and at y = 1
        // it gives 0.
        图像.GetComponent<SpriteRenderer>().sortingOrder = (int)(transform.position.y * -100) + 100;

        transform.Translate(new Vector2(X速度, 0) * 尺寸 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);
        图像.Translate(new Vector2(0, Y速度) * 尺寸 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度, Space.World);
        图像.Rotate(new Vector3(0, 0, R速度) * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度);


        // Gravity is 16 per second, scaled by game speed. The two Lerp decays below use only real
        // time.
        Y速度 -= 16 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
        X速度 = Mathf.Lerp(X速度, 0, Time.deltaTime * 3);
        R速度 = Mathf.Lerp(R速度, 0, Time.deltaTime * 3);

        // A life of 3 at 1.5 per second lasts about 2 seconds at speed 1. The sprite fades during
        // the last 1 unit of life.
        生命周期 -= 1.5f * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
        if (生命周期 <= 1)
        {
           图像.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 生命周期);
        }
        if (生命周期 <= 0)
        {
            Destroy(gameObject);
        }

        // The floor for the image is the landing line raised by its scaled thickness.
        if(图像.position.y < Y落点 + Y厚度 * 尺寸)
        {
            图像.position = new Vector2(图像.position.x, Y落点 + Y厚度 * 尺寸);
            // The water probe uses the root's position, which stays on the ground line, not the
            // bouncing image.
            Collider2D[] 落点碰撞体表 = Physics2D.OverlapPointAll(transform.position + new Vector3(0, 0, 0));
            for (int i = 0; i < 落点碰撞体表.Length; i++)
            {
                if (落点碰撞体表[i].tag == "水路")
                {
                    //播放音效
                    List<AudioClip> list = Mannger_游戏管理器.GetMannger.音效_水花;
                    if (list.Count > 0)
                    {
                        输出.输出_音效(list[UnityEngine.Random.Range(0, list.Count)]);
                    }
                    GameObject prefab = Mannger_游戏管理器.GetMannger.特效_水花;
                    if (prefab != null)
                    {
                        GameObject 水花 = UnityEngine.Object.Instantiate(prefab, transform.position + new Vector3(0, -0.25f, 0), Quaternion.identity);
                        水花.transform.localScale = new Vector2(0.6f * 尺寸, 0.6f * 尺寸);
                    }
                    Destroy(gameObject);
                    return;
                }
            }
            // The first landing bounces with speed 3 and the second with 1.5. From the third
            // landing on, the speed keeps falling and the image stays clamped to the floor.
            落地次数 += 1;
            if (落地次数 == 1)
            {
                Y速度 = 3f;
            }

            if (落地次数 == 2)
            {
                Y速度 = 1.5f;
            }
        }
        
    }
}
