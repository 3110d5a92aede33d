using UnityEngine;
using DragonBones;

/// <summary>
/// Projectile data. A positive lifetime counts down in game time. The default of -1 means it never
/// expires.
/// </summary>
public class Data_子弹主属性 : MonoBehaviour
{
    public UnityArmatureComponent Data_Arm;
    public BoxCollider2D Data_Col;

    public float 碰撞_碰撞箱上位置;
    public float 碰撞_碰撞箱厚度;

    public float 生命值_上限值;
    public float 生命值_当前值;

    public Vector2 移动_方向;
    public float 移动_移动速度;
    public float 移动_高度速度;

    public float 攻击_伤害值;

    public Data_单位主属性 判断_当前目标;
    public float 判断_当前方向;
    public float 判断_高度;
    public float 判断_速度倍率;
    public int 判断_阵营;
    public float 生命周期 = -1;
    public int 判断_行;

    // Start is called before the first frame update
    void Start()
    {
        Data_Col = GetComponent<BoxCollider2D>();
        if (Data_Col != null)
        {
            碰撞_碰撞箱厚度 = Data_Col.size.x;
            // The collider's width and its starting x position are saved once at Start.
            碰撞_碰撞箱上位置 = transform.position.x;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (生命周期 > 0)
        {
            生命周期 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
            if (生命周期 <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
    // Relayed by Data_子弹动画结束 from the animation child: the collider is switched on when the
    // animation starts, and the projectile is removed when it ends.
    void 动画开始()
    {
        Data_Col.enabled = true;
    }
    void 动画结束()
    {
        Destroy(gameObject);
    }
}
