/*
 * Shows a caption sprite that starts large and shrinks quickly down to scale 1.5. It then jitters
 * around its start position, plays one warning sound the first time it reaches that size if 警告音 is
 * set, and fades out before it is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;


public class Data_字幕 : MonoBehaviour
{
    public Sprite 图像;
    public SpriteRenderer 字幕;

    public bool 警告音;

    public Vector3 初始位置;

    public List<AudioClip> 音效_警告音 = new List<AudioClip>();
    public float 生命周期 = 2;

    private float 加速度;
    // Start is called before the first frame update
    void Start()
    {
        初始位置 = transform.position;
        字幕.sprite = 图像;
    }

    // Update is called once per frame
    void Update()
    {
        // The shrink speeds up over time: 加速度 grows by 4 per second, and the scale drops by 10
        // times 加速度 per second.
        加速度 += 4 * Time.deltaTime;

        transform.localScale -= (new Vector3(1, 1, 1)) * Time.deltaTime * 10 * 加速度;

        if (transform.localScale.x < 1.5f)
        {
            transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

            transform.position = 初始位置 + new Vector3(UnityEngine.Random.Range(-0.05f, 0.05f), UnityEngine.Random.Range(-0.05f, 0.05f), 0);
            

            if (警告音)
            {
                警告音 = false;
                //播放音效
                输出.输出_音效(音效_警告音[UnityEngine.Random.Range(0, 音效_警告音.Count)]);
            }
        }

        // The life counter falls by 6 per second and ignores game speed, so the default 2 lasts
        // about a third of a second. The alpha follows it once it drops below 1.
        生命周期 -= Time.deltaTime * 6;
        if (生命周期 <= 1)
        {
            字幕.color = new Color(字幕.color.r, 字幕.color.g, 字幕.color.b, 生命周期);
        }
        if (生命周期 <= 0)
        {
            Destroy(gameObject);
        }
    }
}
