/*
 * Holds the stats, flags and timed statuses of one battlefield unit, and recomputes its effective
 * modifiers every frame. Start adds the unit to the game manager's unit set, records its base
 * damage, and may seat it on a water-bearing base beneath it. Each Update resets the derived
 * modifiers, reapplies every active status, and tints the armature's meshes. Statuses and damage
 * arrive through the 事件响应 handlers as object[] payloads. When a 种族_蘑菇 unit is destroyed, 复仇菇 units
 * in its row that are standing or attacking are made to attack.
 */
using System.Collections.Generic;
using DragonBones;
using UnityEngine;

public class Data_单位主属性 : MonoBehaviour
{
	public UnityArmatureComponent Data_Arm;

	public string 状态机_状态;

	/// <summary>
	/// When true before Start runs, Start keeps the 初始位置 already assigned. LateUpdate clears the
	/// flag at the end of the first frame.
	/// </summary>
	public bool 无尽创建;

	public bool 铲除;

	public Vector2 初始位置;

	public string 标签;

	public string 种族;

	public bool 种族_豌豆;

	public bool 种族_向日葵;

	public bool 种族_荆棘;

	public bool 种族_蘑菇;

	public bool 种族_迅猛萝;

	public float 生命值_上限值;

	public float 生命值_当前值;

	public float 生命值_临界值;

	public int 生命值_临界状态;

	public string 防具_名称;

	public float 防具_上限值;

	public float 防具_当前值;

	public int 防具_临界状态;

	public bool 防具_特性_穿透抵挡;

	public bool 防具_特性_免疫冰冻;

	public bool 防具_特性_仅局部保护;

	public bool 防具_特性_仅前端保护;

	public bool 防具_特性_金属;

	public float 移动_移动速度;

	public float 攻击_范围;

	public float 攻击_伤害值;

	/// <summary>
	/// Base damage recorded in Start. 定义_状态定义 restores 攻击_伤害值 from this value every frame before
	/// adding buff bonuses, so any other write to 攻击_伤害值 lasts one frame at most.
	/// </summary>
	public float 攻击_初始伤害值;

	public float 攻击_间隔;

	public float 攻击_间隔上限;

	public Data_单位主属性 判断_当前目标;

	public float 判断_前进方向;

	public float 判断_当前方向;

	public int 判断_阵营;

	public int 判断_行;

	public bool 判断_已死亡;

	public float 判断_高度;

	public float 判断_身高;

	public float 判断_厚度;

	public bool 判断_障碍物;

	public bool 判断_占据格子;

	public bool 判断_外层植物;

	public bool 判断_移动型单位;

	public bool 判断_在水中;

	public bool 判断_雌性;

	public 单位_碰撞类型 判断_碰撞类型;

	public bool 底座_水承载;

	/// <summary>
	/// Units riding this base. A rider's Start adds itself here, and the same list stops it from
	/// being added twice.
	/// </summary>
	public List<Data_单位主属性> 承载单位 = new List<Data_单位主属性>();

	public bool 种植判断_普通;

	public bool 种植判断_外壳;

	public bool 种植判断_底座;

	public bool 种植判断_咖啡豆;

	public bool 种植判断_不能种植在水承载;

	public bool 绿卡 = true;

	public bool 特征_无法移动;

	public bool 特征_无法攻击;

	public bool 特征_无敌;

	public bool 特性_天生可下水;

	public bool 特性_可下水;

	public bool 特性_非实体单位;

	public bool 特性_可被大蒜换行;

	public bool 特性_使用咖啡豆;

	public bool 特性_穿透抵挡;

	public bool 特性_跨越阻挡;

	public bool 特性_无法被单位检测;

	public bool 特性_无法被子弹检测;

	public bool 特性_子弹穿透;

	public bool 特性_免疫冰冻;

	public bool 特性_免疫黏糊;

	public bool 特性_免疫食物中毒;

	public bool 特性_免疫碾压秒杀;

	public bool 特性_投掷阻挡;

	public bool 特性_扎破轮胎;

	public bool 特性_金属;

	public bool 特性_金属绑定物;

	public bool 特性_点燃豌豆;

	public bool 特性_不能被铲掉;

	public bool 特性_不受友方伤害;

	/// <summary>
	/// These armor multipliers take effect only while the armor still absorbs damage, or in the
	/// armor-only damage handler.
	/// </summary>
	public float 防具_修正_穿刺抗性 = 1f;

	public float 防具_修正_钝击抗性 = 1f;

	public float 防具_修正_爆炸抗性 = 1f;

	public float 防具_修正_切割抗性 = 1f;

	public float 防具_修正_物理抗性 = 1f;

	public int 判断_体型 = 1;

	public bool 判断_雄性 = true;

	public bool 判断_生物 = true;

	/// <summary>
	/// The movement, attack, global, damage-taken and damage-dealt modifiers are reset to 1 every
	/// frame and rebuilt from the status timers. The resistance modifiers below them are never
	/// reset here.
	/// </summary>
	public float 属性修正_移动速度 = 1f;

	public float 属性修正_攻击速度 = 1f;

	public float 属性修正_全局速度 = 1f;

	public float 属性修正_伤害值 = 1f;

	public float 属性修正_尺寸 = 1f;

	public float 属性修正_Y碰撞体 = 1f;

	public float 属性修正_受到伤害 = 1f;

	public float 属性修正_穿刺抗性 = 1f;

	public float 属性修正_钝击抗性 = 1f;

	public float 属性修正_爆炸抗性 = 1f;

	public float 属性修正_切割抗性 = 1f;

	public float 属性修正_物理抗性 = 1f;

	public float 属性修正_近战抗性 = 1f;

	public float 属性修正_毒液抗性 = 1f;

	public float 属性修正_火焰抗性 = 1f;

	public float 属性修正_元素抗性 = 1f;

	public float 属性修正_正面物理抗性 = 1f;

	public float 颜色_透明度 = 1f;

	public Color 颜色_当前颜色 = new Color(1f, 1f, 1f);

	public Color 颜色_显示颜色 = new Color(1f, 1f, 1f);

	/// <summary>
	/// These are reset to 1 every frame and then multiplied by the statuses that are currently
	/// active.
	/// </summary>
	public float 状态_伤害抗性 = 1f;

	public float 状态_爆炸抗性 = 1f;

	public float 状态_火焰抗性 = 1f;

	public float 状态_物理抗性 = 1f;

	public float 状态_魔法抗性 = 1f;

	public float 状态_防具物理抗性 = 1f;

	public float 状态_移动动画 = 1f;

	public float 状态_攻击动画 = 1f;

	public int 状态_蛇草头 = 1;

	public bool 状态_免疫伤害;

	public bool 状态_无法移动;

	public bool 状态_无法攻击;

	/// <summary>
	/// Most of these hold seconds remaining and count down by deltaTime scaled by game speed.
	/// 骑士向日葵, 迅猛萝幼苗 and 迅猛萝猎手 are read as stack counts instead. 野虎草, 忍者隐身, 豌豆教父, 魅惑, 吃了宅宅萝卜, 沉默苹果沉默
	/// and 大蒜晕眩 are never decremented in this class.
	/// </summary>
	public float 状态_受伤;

	public float 状态_冰冻;

	public float 状态_史莱姆点燃;

	public float 状态_忍者隐身;

	public float 状态_蝴蝶兰加速;

	public float 状态_恶魔坚果墙诅咒;

	public float 状态_狙击豌豆瞄准标志;

	public float 状态_黑暗骑士守护;

	public float 状态_Z射线;

	public float 状态_魅惑;

	public float 状态_榴莲毒素;

	public float 状态_电磁;

	public float 状态_豌豆教父BUFF;

	public float 状态_天使棉BUFF;

	public float 状态_豌豆田BUFF;

	public float 状态_荆棘魔地刺休眠;

	public float 状态_骑士向日葵BUFF;

	public float 状态_迅猛萝幼苗BUFF;

	public float 状态_迅猛萝猎手BUFF;

	public float 状态_大蒜;

	public float 状态_周刊僵尸狂暴;

	public float 状态_橄榄球巨尸狂暴;

	public float 状态_大蒜晕眩;

	public float 状态_油糊地衣油糊;

	public float 状态_魔法柠檬BUFF;

	public float 状态_双子向日葵BUFF;

	public float 状态_嘈杂石榴BUFF;

	public float 状态_野虎草BUFF;

	public float 状态_吃了宅宅萝卜;

	public float 状态_沉默苹果沉默;

	private void Awake()
	{
	}

	private void OnDestroy()
	{
		if (!种族_蘑菇)
		{
			return;
		}
		// Fetches the manager's list of units in this unit's row. Null entries are skipped because
		// destroyed units can remain in the list.
		List<Data_单位主属性> 行单位集 = Mannger_游戏管理器.GetMannger.单位集_获取(判断_行);
		for (int i = 0; i < 行单位集.Count; i++)
		{
			if (行单位集[i] == null || 行单位集[i].标签 != "复仇菇")
			{
				continue;
			}
			string 状态 = 行单位集[i].状态机_状态;
			// Only 复仇菇 units in the "stand" or "attack" state respond.
			if (状态 != "stand" && 状态 != "attack")
			{
				continue;
			}
			AI_复仇菇ai 复仇菇ai = 行单位集[i].GetComponent<AI_复仇菇ai>();
			if (复仇菇ai != null)
			{
				复仇菇ai.复仇菇攻击();
			}
		}
	}

	/// <summary>
	/// If the unit spawns over a water-bearing base that the tile has not already given it, a
	/// collision type of default, low or ground-hugging makes it ride that base. It then inherits
	/// the base's height and counts as able to enter water.
	/// </summary>
	private void Start()
	{
		// Units created with 无尽创建 keep the position already assigned to them.
		if (!无尽创建)
		{
			初始位置 = transform.position;
		}
		Mannger_游戏管理器.GetMannger.Obj总单位集.Add(this);
		攻击_初始伤害值 = 攻击_伤害值;
		// Finds every collider at the spawn point so the unit can detect a base it is standing on.
		Collider2D[] 脚下单位表 = Physics2D.OverlapPointAll(transform.position);
		for (int i = 0; i < 脚下单位表.Length; i++)
		{
			if (脚下单位表[i].tag != "单位")
			{
				continue;
			}
			Data_单位主属性 底座 = 脚下单位表[i].GetComponent<Data_单位主属性>();
			// Skips colliders that are not water-bearing bases, skips this unit itself, and skips
			// a base that already carries it.
			if (!底座.底座_水承载 || 底座 == this || 底座.承载单位.Contains(this))
			{
				continue;
			}
			if (判断_碰撞类型 == 单位_碰撞类型.普通 || 判断_碰撞类型 == 单位_碰撞类型.低矮 || 判断_碰撞类型 == 单位_碰撞类型.伏地)
			{
				底座.承载单位.Add(this);
				// The rider's height becomes the base's 判断_身高, and 特性_可下水 exempts it from the
				// drowning check in Update.
				判断_高度 = 底座.判断_身高;
				特性_可下水 = true;
				break;
			}
		}
		// Runs one Update pass inside Start. Unity also calls Update in this same frame, so status
		// timers and the water check are processed twice in the first frame.
		Update();
	}

	private void LateUpdate()
	{
		无尽创建 = false;
	}

	private void Update()
	{
		// A unit at zero health or below loses its garlic stun.
		if (生命值_当前值 <= 0f)
		{
			状态_大蒜晕眩 = 0f;
		}
		定义_状态定义();
		定义_颜色定义();
		// The unit drowns only if it is solid, not water-capable and in water, and its collision
		// type is not 低空, 飞行 or 无. A unit riding a water base was made water-capable in Start and
		// is therefore kept.
		if (特性_非实体单位 || 特性_可下水 || !判断_在水中 || 判断_碰撞类型 == 单位_碰撞类型.低空 || 判断_碰撞类型 == 单位_碰撞类型.飞行 || 判断_碰撞类型 == 单位_碰撞类型.无)
		{
			return;
		}
		List<AudioClip> 音效_水花 = Mannger_游戏管理器.GetMannger.音效_水花;
		if (音效_水花.Count > 0)
		{
			输出.输出_音效(音效_水花[Random.Range(0, 音效_水花.Count)]);
		}
		GameObject 特效_水花 = Mannger_游戏管理器.GetMannger.特效_水花;
		if (特效_水花 != null)
		{
			// The splash scales with body size: 判断_体型 1 gives 0.7 and 判断_体型 3 gives 1.1.
			Instantiate(特效_水花, transform.position, Quaternion.identity).transform.localScale = new Vector2(判断_体型 * 0.2f + 0.5f, 判断_体型 * 0.2f + 0.5f);
		}
		Destroy(gameObject);
	}

	private void 定义_状态定义()
	{
		// The collider height is 属性修正_Y碰撞体 divided by 属性修正_尺寸, and the offset is half of that, so
		// the bottom edge stays at the local origin. Example: Y 1 and size 2 give height 0.5 and
		// offset 0.25.
		BoxCollider2D 碰撞箱 = GetComponent<BoxCollider2D>();
		if (碰撞箱 != null)
		{
			碰撞箱.offset = new Vector2(碰撞箱.offset.x, 属性修正_Y碰撞体 / 2f / 属性修正_尺寸);
			碰撞箱.size = new Vector2(碰撞箱.size.x, 属性修正_Y碰撞体 / 属性修正_尺寸);
		}
		// Everything is reset before the statuses are applied. Without this, the multipliers would
		// compound from one frame to the next.
		攻击_伤害值 = 攻击_初始伤害值;
		属性修正_全局速度 = 1f;
		属性修正_移动速度 = 1f;
		属性修正_攻击速度 = 1f;
		属性修正_受到伤害 = 1f;
		属性修正_伤害值 = 1f;
		状态_伤害抗性 = 1f;
		状态_物理抗性 = 1f;
		状态_爆炸抗性 = 1f;
		状态_火焰抗性 = 1f;
		状态_魔法抗性 = 1f;
		状态_防具物理抗性 = 1f;
		特征_无法攻击 = false;
		特征_无法移动 = false;
		特性_无法被单位检测 = false;
		特性_无法被子弹检测 = false;
		颜色_透明度 = 1f;
		颜色_当前颜色 = new Color(1f, 1f, 1f);
		特征_无法移动 = 状态_无法移动;
		特征_无法攻击 = 状态_无法攻击;
		属性修正_移动速度 *= 状态_移动动画;
		属性修正_攻击速度 *= 状态_攻击动画;
		// The garlic stun stops the unit completely, but its timer is not counted down here.
		if (状态_大蒜晕眩 > 0f)
		{
			属性修正_全局速度 *= 0f;
		}
		if (状态_电磁 > 0f)
		{
			// Timers count down in game time. At game speed 2, a 1-second status ends after 0.5
			// real seconds.
			状态_电磁 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			属性修正_全局速度 *= 0f;
		}
		if (状态_蝴蝶兰加速 > 0f)
		{
			状态_蝴蝶兰加速 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			// Each tint is blended halfway toward its colour, so a later status outweighs an
			// earlier one. Example: white followed by 冰冻's (0,0,5) gives (0.5,0.5,3).
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(2f, 0.5f, 0.5f), 0.5f);
			属性修正_全局速度 *= 1.5f;
		}
		if (状态_豌豆田BUFF > 0f)
		{
			状态_豌豆田BUFF -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			属性修正_攻击速度 *= 1.25f;
		}
		if (状态_荆棘魔地刺休眠 > 0f)
		{
			状态_荆棘魔地刺休眠 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(0.25f, 0.25f, 0.25f), 0.5f);
		}
		if (状态_野虎草BUFF > 0f)
		{
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(2f, 0.5f, 0.5f), 0.5f);
			属性修正_攻击速度 *= 1.75f;
		}
		if (状态_双子向日葵BUFF > 0f)
		{
			状态_双子向日葵BUFF -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(2f, 1f, 0.5f), 0.5f);
			属性修正_全局速度 *= 1.35f;
		}
		if (状态_橄榄球巨尸狂暴 > 0f)
		{
			状态_橄榄球巨尸狂暴 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(3f, 0f, 0f), 0.5f);
			属性修正_移动速度 *= 4f;
			属性修正_攻击速度 *= 1.5f;
		}
		if (状态_史莱姆点燃 > 0f)
		{
			状态_史莱姆点燃 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(2f, 0f, 0f), 0.5f);
		}
		if (状态_嘈杂石榴BUFF > 0f)
		{
			状态_嘈杂石榴BUFF -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(2f, 0f, 0f), 0.5f);
			属性修正_移动速度 *= 2.5f;
			属性修正_攻击速度 *= 1.5f;
		}
		if (状态_恶魔坚果墙诅咒 > 0f)
		{
			状态_恶魔坚果墙诅咒 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(0.5f, 0f, 0f), 0.5f);
			状态_物理抗性 *= 2f;
		}
		if (状态_魔法柠檬BUFF > 0f)
		{
			状态_魔法柠檬BUFF -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(0.5f, 0.5f, 0f), 0.5f);
			状态_魔法抗性 *= 1.5f;
		}
		if (状态_油糊地衣油糊 > 0f)
		{
			状态_油糊地衣油糊 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(0.4f, 0.4f, 0f), 0.5f);
			状态_爆炸抗性 *= 1.5f;
			状态_火焰抗性 *= 1.5f;
			属性修正_移动速度 *= 0.7f;
		}
		if (状态_Z射线 > 0f)
		{
			状态_Z射线 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			// Z射线 halves the opacity, blocks movement and attack, and hides the unit from both
			// unit and bullet detection.
			颜色_透明度 *= 0.5f;
			特征_无法攻击 = true;
			特征_无法移动 = true;
			特性_无法被单位检测 = true;
			特性_无法被子弹检测 = true;
		}
		if (状态_忍者隐身 > 0f)
		{
			颜色_透明度 *= 0.5f;
			特性_无法被单位检测 = true;
			特性_无法被子弹检测 = true;
			属性修正_全局速度 *= 1.5f;
		}
		if (状态_狙击豌豆瞄准标志 > 0f)
		{
			状态_狙击豌豆瞄准标志 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
		}
		if (状态_黑暗骑士守护 > 0f)
		{
			状态_黑暗骑士守护 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(0.75f, 0.75f, 0.75f), 0.5f);
			状态_物理抗性 *= 0.5f;
		}
		if (状态_天使棉BUFF > 0f)
		{
			状态_天使棉BUFF -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(1.25f, 1.25f, 1.25f), 0.5f);
			状态_物理抗性 *= 0.75f;
		}
		if (状态_豌豆教父BUFF > 0f)
		{
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(0.5f, 2f, 0.5f), 0.5f);
		}
		if (状态_魅惑 > 0f)
		{
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(2f, 0.5f, 2f), 0.5f);
		}
		if (状态_周刊僵尸狂暴 > 0f)
		{
			状态_周刊僵尸狂暴 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(2f, 0f, 0f), 0.5f);
			状态_伤害抗性 *= 0.2f;
		}
		if (状态_吃了宅宅萝卜 > 0f)
		{
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(2f, 2f, 0.5f), 0.5f);
			状态_伤害抗性 *= 0.5f;
			属性修正_全局速度 *= 2f;
			属性修正_伤害值 *= 2f;
		}
		if (状态_沉默苹果沉默 > 0f)
		{
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(0.25f, 0.25f, 0.25f), 0.5f);
			特征_无法攻击 = true;
		}
		if (状态_榴莲毒素 > 0f)
		{
			状态_榴莲毒素 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(0.5f, 2f, 0.5f), 0.5f);
			// Poison removes 15 health per game second, scaled by 属性修正_毒液抗性. Example: 2 seconds at
			// speed 1 and resistance 1 removes 30 health. Because this bypasses the damage
			// handler, armor and invincibility do not reduce it.
			生命值_当前值 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度 * 15f * 属性修正_毒液抗性;
		}
		if (状态_受伤 > 0f)
		{
			状态_受伤 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(5f, 5f, 5f), 0.5f);
		}
		if (状态_冰冻 > 0f)
		{
			状态_冰冻 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏属性_游戏速度;
			颜色_当前颜色 = Color.Lerp(颜色_当前颜色, new Color(0f, 0f, 5f), 0.5f);
			属性修正_全局速度 *= 0.5f;
		}
		if (状态_骑士向日葵BUFF > 0f)
		{
			// The loop runs once for each whole number below the stack value. A value of 1.5 runs
			// twice, adding 50% of base damage and leaving 状态_伤害抗性 at 0.75² = 0.5625.
			for (int i = 0; i < 状态_骑士向日葵BUFF; i++)
			{
				攻击_伤害值 += 攻击_初始伤害值 * 0.25f;
				状态_伤害抗性 *= 0.75f;
			}
		}
		if (状态_迅猛萝幼苗BUFF > 0f)
		{
			for (int j = 0; j < 状态_迅猛萝幼苗BUFF; j++)
			{
				攻击_伤害值 += 攻击_初始伤害值 * 0.25f;
			}
		}
		if (状态_迅猛萝猎手BUFF > 0f)
		{
			for (int k = 0; k < 状态_迅猛萝猎手BUFF; k++)
			{
				攻击_伤害值 += 攻击_初始伤害值 * 0.25f;
			}
		}
	}

	private void 定义_颜色定义()
	{
		// The displayed colour eases toward the target colour at a rate tied to frame time; at 60
		// fps each step covers about 17% of the gap. Alpha is set directly, so changes in
		// transparency are not smoothed.
		颜色_显示颜色 = Color.Lerp(颜色_显示颜色, 颜色_当前颜色, Time.deltaTime * 10f);
		颜色_显示颜色.a = 颜色_透明度;
		for (int i = 0; i < Data_Arm.transform.childCount; i++)
		{
			// Every child of the armature needs a MeshRenderer. Reading .material gives each
			// renderer its own material instance.
			Data_Arm.transform.GetChild(i).GetComponent<MeshRenderer>().material.color = 颜色_显示颜色;
		}
	}

	/// <summary>
	/// A[0] is the status name and A[1] must be a boxed float duration. Each known status keeps the
	/// longer of its current and incoming time rather than adding the two. Unknown names are
	/// ignored.
	/// </summary>
	private void 事件响应_状态(object[] A)
	{
		string 状态名 = A[0].ToString();
		float 持续时间 = (float)A[1];
		// A non-entity unit accepts only "受伤".
		if (特性_非实体单位 && 状态名 != "受伤")
		{
			return;
		}
		switch (状态名)
		{
		case "受伤":
			if (持续时间 > 状态_受伤)
			{
				状态_受伤 = 持续时间;
			}
			break;
		case "榴莲毒素":
			if (持续时间 > 状态_榴莲毒素)
			{
				状态_榴莲毒素 = 持续时间;
			}
			break;
		case "冰冻":
			if (持续时间 > 状态_冰冻)
			{
				状态_冰冻 = 持续时间;
			}
			break;
		case "蝴蝶兰加速":
			if (持续时间 > 状态_蝴蝶兰加速)
			{
				状态_蝴蝶兰加速 = 持续时间;
			}
			break;
		case "荆棘魔地刺休眠":
			if (持续时间 > 状态_荆棘魔地刺休眠)
			{
				状态_荆棘魔地刺休眠 = 持续时间;
			}
			break;
		case "双子向日葵BUFF":
			if (持续时间 > 状态_双子向日葵BUFF)
			{
				状态_双子向日葵BUFF = 持续时间;
			}
			break;
		case "恶魔坚果墙诅咒":
			if (持续时间 > 状态_恶魔坚果墙诅咒)
			{
				状态_恶魔坚果墙诅咒 = 持续时间;
			}
			break;
		case "狙击豌豆瞄准标志":
			if (持续时间 > 状态_狙击豌豆瞄准标志)
			{
				状态_狙击豌豆瞄准标志 = 持续时间;
			}
			break;
		case "Z射线":
			if (持续时间 > 状态_Z射线)
			{
				状态_Z射线 = 持续时间;
			}
			break;
		case "黑暗骑士守护":
			if (持续时间 > 状态_黑暗骑士守护)
			{
				状态_黑暗骑士守护 = 持续时间;
			}
			break;
		case "嘈杂石榴BUFF":
			if (持续时间 > 状态_嘈杂石榴BUFF)
			{
				状态_嘈杂石榴BUFF = 持续时间;
			}
			break;
		case "豌豆田BUFF":
			if (持续时间 > 状态_豌豆田BUFF)
			{
				状态_豌豆田BUFF = 持续时间;
			}
			break;
		case "天使棉BUFF":
			if (持续时间 > 状态_天使棉BUFF)
			{
				状态_天使棉BUFF = 持续时间;
			}
			break;
		case "豌豆教父BUFF":
			if (持续时间 > 状态_豌豆教父BUFF)
			{
				状态_豌豆教父BUFF = 持续时间;
			}
			break;
		case "魅惑":
			if (持续时间 > 状态_魅惑)
			{
				状态_魅惑 = 持续时间;
			}
			break;
		case "电磁":
			if (持续时间 > 状态_电磁)
			{
				状态_电磁 = 持续时间;
			}
			break;
		case "油糊地衣油糊":
			if (持续时间 > 状态_油糊地衣油糊)
			{
				状态_油糊地衣油糊 = 持续时间;
			}
			break;
		case "魔法柠檬BUFF":
			if (持续时间 > 状态_魔法柠檬BUFF)
			{
				状态_魔法柠檬BUFF = 持续时间;
			}
			break;
		case "史莱姆点燃":
			if (持续时间 > 状态_史莱姆点燃)
			{
				状态_史莱姆点燃 = 持续时间;
			}
			break;
		}
	}

	/// <summary>
	/// Payload order is damage, type, attribute, method, ignore-armor flag and source object. Armor
	/// absorbs damage first, any remainder passes through the health resistances, and then the
	/// death bookkeeping runs.
	/// </summary>
	private void 事件响应_伤害(object[] A)
	{
		if (特征_无敌 || 状态_免疫伤害)
		{
			return;
		}
		float 伤害 = (float)A[0];
		int 伤害类型 = (int)A[1];
		int 伤害属性 = (int)A[2];
		int 伤害方式 = (int)A[3];
		bool 无视防具 = (bool)A[4];
		GameObject 伤害来源 = (GameObject)A[5];
		bool 背后攻击 = false;
		if (防具_特性_仅前端保护)
		{
			// Front-only armor is bypassed by methods 0, 1, 2 and 4 when the source is behind the
			// unit. Example: facing +x with the source's x at or below the unit's own x.
			if (伤害方式 == 0 || 伤害方式 == 1 || 伤害方式 == 2 || 伤害方式 == 4)
			{
				if (判断_当前方向 > 0f && 伤害来源.transform.position.x <= transform.position.x)
				{
					背后攻击 = true;
				}
				if (判断_当前方向 < 0f && 伤害来源.transform.position.x >= transform.position.x)
				{
					背后攻击 = true;
				}
			}
		}
		if (防具_当前值 > 0f && 防具_名称 != "" && !无视防具 && !背后攻击)
		{
			switch (伤害类型)
			{
			case 1:
				伤害 *= 防具_修正_穿刺抗性;
				break;
			case 2:
				伤害 *= 防具_修正_钝击抗性;
				break;
			case 3:
				伤害 *= 防具_修正_爆炸抗性 * 状态_爆炸抗性;
				break;
			case 0:
				伤害 *= 防具_修正_切割抗性;
				break;
			}
			switch (伤害属性)
			{
			case 4:
				伤害 *= 状态_魔法抗性;
				break;
			case 2:
				伤害 *= 防具_修正_物理抗性 * 状态_物理抗性 * 状态_防具物理抗性;
				break;
			case 5:
				伤害 *= 状态_火焰抗性;
				break;
			}
			if (特性_不受友方伤害)
			{
				Data_单位主属性 来源单位 = 伤害来源.GetComponent<Data_单位主属性>();
				if (来源单位 != null && 判断_阵营 == 来源单位.判断_阵营)
				{
					伤害 *= 0f;
				}
			}
			// Armor takes the scaled damage and the excess carries on to health. Example: 100
			// blunt damage with 钝击 0.5 becomes 50; 30 armor leaves 20, which is then scaled again
			// by the health resistances below.
			if (防具_当前值 >= 伤害)
			{
				防具_当前值 -= 伤害;
				伤害 = 0f;
			}
			else
			{
				伤害 -= 防具_当前值;
				防具_当前值 = 0f;
			}
		}
		if (伤害 > 0f)
		{
			// The side of the hit is recomputed here for every unit, not only for those with
			// front-only armor.
			if (判断_当前方向 > 0f && 伤害来源.transform.position.x <= transform.position.x)
			{
				背后攻击 = true;
			}
			if (判断_当前方向 < 0f && 伤害来源.transform.position.x >= transform.position.x)
			{
				背后攻击 = true;
			}
			// Frontal physical resistance applies only to attribute 2 hits from the front that use
			// method 2 or 4.
			if (伤害属性 == 2 && !背后攻击 && (伤害方式 == 2 || 伤害方式 == 4))
			{
				伤害 *= 属性修正_正面物理抗性;
			}
			switch (伤害类型)
			{
			case 1:
				伤害 *= 属性修正_穿刺抗性;
				break;
			case 2:
				伤害 *= 属性修正_钝击抗性;
				break;
			case 3:
				伤害 *= 属性修正_爆炸抗性 * 状态_爆炸抗性;
				break;
			case 0:
				伤害 *= 属性修正_切割抗性;
				break;
			}
			switch (伤害属性)
			{
			case 4:
				伤害 *= 属性修正_元素抗性;
				伤害 *= 状态_魔法抗性;
				break;
			case 3:
				伤害 *= 属性修正_毒液抗性;
				break;
			case 2:
				伤害 *= 属性修正_物理抗性 * 状态_物理抗性;
				break;
			case 5:
				伤害 *= 属性修正_火焰抗性 * 状态_火焰抗性;
				break;
			}
			// Methods 0 and 1 also pass through melee resistance.
			if (伤害方式 == 1 || 伤害方式 == 0)
			{
				伤害 *= 属性修正_近战抗性;
			}
			if (特性_不受友方伤害)
			{
				Data_单位主属性 来源单位 = 伤害来源.GetComponent<Data_单位主属性>();
				if (来源单位 != null && 判断_阵营 == 来源单位.判断_阵营)
				{
					伤害 *= 0f;
				}
			}
			// The damage-taken modifier and the status damage resistance are the last multipliers
			// before health is reduced.
			伤害 *= 属性修正_受到伤害 * 状态_伤害抗性;
			生命值_当前值 -= 伤害;
		}
		// Bookkeeping runs only once health reaches 生命值_临界值 or below, for a unit not yet dead,
		// with 伤害方式 0 and 判断_阵营 2. Only in that case does this method set 判断_已死亡.
		if (!(生命值_当前值 <= 生命值_临界值) || 判断_已死亡 || 伤害方式 != 0 || 判断_阵营 != 2)
		{
			return;
		}
		判断_已死亡 = true;
		if (Mannger_UI管理器.GetMannger == null)
		{
			return;
		}
		List<Data_卡槽> 卡牌框集 = Mannger_UI管理器.GetMannger.UI_卡牌框集;
		// For each 霸王蕉 card slot that cannot yet be used, 资源_初始价格 serves as a kill counter. The
		// twentieth such death sets the price to 300, swaps in the second image, and enables the
		// slot.
		for (int i = 0; i < 卡牌框集.Count; i++)
		{
			Data_单位主属性 卡牌单位 = (卡牌框集[i].资源_单位 == null) ? null : 卡牌框集[i].资源_单位.GetComponent<Data_单位主属性>();
			if (卡牌单位 == null || 卡牌单位.标签 != "霸王蕉" || !卡牌框集[i].无法使用)
			{
				continue;
			}
			Debug.Log(3);
			卡牌框集[i].资源_初始价格++;
			if (卡牌框集[i].资源_初始价格 >= 20)
			{
				卡牌框集[i].资源_初始价格 = 300;
				卡牌框集[i].资源_图像 = 卡牌框集[i].资源_图像2;
				卡牌框集[i].无法使用 = false;
			}
		}
	}

	/// <summary>
	/// Damages armor only, applying the same type, attribute, friendly-fire and final multipliers
	/// as the armor stage of the damage handler. A[3] is not read, and the source comes from A[4].
	/// </summary>
	private void 事件响应_防具伤害(object[] A)
	{
		if (特征_无敌 || 状态_免疫伤害)
		{
			return;
		}
		float 伤害 = (float)A[0];
		int 伤害类型 = (int)A[1];
		int 伤害属性 = (int)A[2];
		GameObject 伤害来源 = (GameObject)A[4];
		switch (伤害类型)
		{
		case 1:
			伤害 *= 防具_修正_穿刺抗性;
			break;
		case 2:
			伤害 *= 防具_修正_钝击抗性;
			break;
		case 3:
			伤害 *= 防具_修正_爆炸抗性 * 状态_爆炸抗性;
			break;
		case 0:
			伤害 *= 防具_修正_切割抗性;
			break;
		}
		switch (伤害属性)
		{
		case 5:
			伤害 *= 状态_火焰抗性;
			break;
		case 4:
			伤害 *= 状态_魔法抗性;
			break;
		case 2:
			伤害 *= 防具_修正_物理抗性 * 状态_物理抗性 * 状态_防具物理抗性;
			break;
		}
		if (特性_不受友方伤害)
		{
			Data_单位主属性 来源单位 = 伤害来源.GetComponent<Data_单位主属性>();
			if (来源单位 != null && 判断_阵营 == 来源单位.判断_阵营)
			{
				伤害 *= 0f;
			}
		}
		伤害 *= 属性修正_受到伤害 * 状态_伤害抗性;
		防具_当前值 -= 伤害;
	}
}
