/*
 * Animates a short-lived floating text. The object drifts sideways with decaying X speed while the
 * child 图像 rises and falls under gravity, bouncing on a floor at Y落点 plus Y厚度 times 尺寸. The text
 * fades out over its last second of life, after which the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data_嘈杂石榴字幕主属性 : MonoBehaviour
{
    public Transform 图像;
    public float 尺寸;
    public float Y落点;
    public float Y速度;
    public float Y厚度;

    public float X速度;
    public float R速度;

    /// <summary>
    /// Drains at 1.5 per second times game speed. At speed 1 it reaches 1 after one third of a
    /// second, when fading starts, and reaches 0 after one second.
    /// </summary>
    private float 生命周期 = 1.5f;

    public int 落地次数;



    private void Start()
    {
        Y速度 = Random.Range(4f, 6f);
        X速度 = Random.Range(-4f, 4f);
    }





    /// <summary>
    /// Lower objects draw on top. For example, y = 2 gives -200 + 100 = -100.
    /// </summary>
    private void Update()
    {
        //排序显示层
        transform.GetComponent<Canvas>().sortingOrder = (int)(transform.position.y * -100) + 100;



        transform.Translate(new Vector2(X速度, 0) * 尺寸 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度, Space.World);
        图像.Translate(new Vector2(0, Y速度) * 尺寸 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度, Space.World);


        // Gravity of 16 per second squared, scaled by game speed. Sideways drift and R速度 decay by
        // real frame time only.
        Y速度 -= 16 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
        X速度 = Mathf.Lerp(X速度, 0, Time.deltaTime * 3);
        R速度 = Mathf.Lerp(R速度, 0, Time.deltaTime * 3);

        生命周期 -= 1.5f * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
        if (生命周期 <= 1)
        {
            图像.GetComponent<Text>().color = new Color(图像.GetComponent<Text>().color.r, 图像.GetComponent<Text>().color.g, 图像.GetComponent<Text>().color.b, 生命周期);
        }
        if (生命周期 <= 0)
        {
            Destroy(gameObject);
        }



        // Floor bounces: the first landing relaunches upward at 3 and the second at 1.5. Later
        // landings only pin the text to the floor.
        if (图像.position.y < (Y落点 + Y厚度 * 尺寸))
        {
            图像.position = new Vector2(图像.position.x, Y落点 + Y厚度 * 尺寸);
            落地次数 += 1;
            if (落地次数 == 1)
            {
                Y速度 = 3;
            }
            if (落地次数 == 2)
            {
                Y速度 = 1.5f;
            }


        }





    }



}
