/*
 * Tests that spawn units with Scene.Spawn into a fresh Level.Build scene, drive frames or send
 * hits, then check the resulting unit fields. They cover spawn bookkeeping, water-base riding,
 * status effects and tint, armour and resistance damage, and revenge-mushroom targeting. Expected
 * numbers assume spawned units start at 100 health.
 */
using UnityEngine;
using Xunit;

public class UnitTests
{
    [Fact]
    public void a_spawned_unit_keeps_its_start_joins_the_field_and_rides_a_water_base()
    {
        var level = Level.Build();
        // The pad prefab is made a water base of height 0.3 before spawning, so units placed on
        // its spot can ride it.
        var padPrefab = level.Unit("莲叶");
        (padPrefab.GetComponent<Data_单位主属性>().底座_水承载, padPrefab.GetComponent<Data_单位主属性>().判断_身高) = (true, 0.3f);
        level.Pea.GetComponent<Data_单位主属性>().攻击_伤害值 = 20;
        float y = Level.RowY(2) - 0.5f;
        var pad = Scene.Spawn(padPrefab, 0, y);
        var pea = Scene.Spawn(level.Pea, 0, y);
        var flyer = Scene.Spawn(level.Pea, 0, y);
        flyer.判断_碰撞类型 = 单位_碰撞类型.飞行;
        // One frame lets the spawned units record their start, join the field and attach to the
        // pad.
        Engine.RunFrame(0.02f);
        Assert.Equal(new Vector2(0, y), pea.初始位置);
        Assert.Contains(pea, level.Game.Obj总单位集);
        Assert.Equal(20, pea.攻击_初始伤害值);
        Assert.Equal(new[] { pea }, pad.承载单位);
        Assert.Equal((0.3f, true), (pea.判断_高度, pea.特性_可下水));
        // The flyer has the flying collision type and gets no water ability even though it shares
        // the pad's spot.
        Assert.False(flyer.特性_可下水);
    }

    [Fact]
    public void status_effects_keep_the_longer_duration_count_down_and_combine()
    {
        var level = Level.Build();
        var pea = Scene.Spawn(level.Pea, 0, 0);
        Scene.Status(pea, "冰冻", 2);
        // The shorter second freeze does not replace the first one, so about 1 second remains
        // after Level.Run(1).
        Scene.Status(pea, "冰冻", 1);
        Scene.Status(pea, "蝴蝶兰加速", 3);
        Level.Run(1);
        Assert.Equal(1, pea.状态_冰冻, 1);
        Assert.Equal(0.75f, pea.属性修正_全局速度);
        var tint = pea.Data_Arm.transform.GetChild(0).GetComponent<MeshRenderer>().material.color;
        // The arm's first child is tinted with the display colour, which is not white while
        // effects are active.
        Assert.Equal(pea.颜色_显示颜色, tint);
        Assert.NotEqual(new Color(1, 1, 1), tint);
    }

    [Fact]
    public void non_physical_units_take_only_the_hurt_flash()
    {
        var level = Level.Build();
        var ghost = Scene.Spawn(level.Pea, 0, 0);
        ghost.特性_非实体单位 = true;
        Scene.Status(ghost, "冰冻", 2);
        Scene.Status(ghost, "受伤", 1);
        // A non-physical unit ignores the freeze but still gets the hurt value.
        Assert.Equal((0f, 1f), (ghost.状态_冰冻, ghost.状态_受伤));
    }

    [Fact]
    public void armour_soaks_first_and_the_rest_passes_resistances_to_health()
    {
        var level = Level.Build();
        // Trace: 50 damage, 30 absorbed by the cone, and the remaining 20 halved by 0.5 pierce
        // resistance gives 100 - 10 = 90 health.
        var zombie = Scene.Spawn(level.Zombie, 0, 0);
        (zombie.防具_名称, zombie.防具_当前值, zombie.判断_当前方向, zombie.属性修正_穿刺抗性) = ("路障", 30, 1, 0.5f);
        var pea = Scene.Spawn(level.Pea, 3, 0);
        Scene.Hit(zombie, 50, 1, 2, 2, pea.gameObject);
        Assert.Equal((0f, 90f), (zombie.防具_当前值, zombie.生命值_当前值));
        zombie.防具_当前值 = 30;
        // Sent straight to the armour handler, 40 drives the armour to -10 and passes nothing on
        // to health.
        zombie.SendMessage("事件响应_防具伤害", new object[] { 40f, 1, 2, 2, pea.gameObject });
        Assert.Equal((-10f, 90f), (zombie.防具_当前值, zombie.生命值_当前值));
    }

    [Fact]
    public void rear_hits_pass_front_armour_friends_do_no_harm_and_the_invincible_take_none()
    {
        var level = Level.Build();
        var zombie = Scene.Spawn(level.Zombie, 0, 0);
        (zombie.防具_名称, zombie.防具_当前值, zombie.防具_特性_仅前端保护, zombie.判断_当前方向) = ("铁门", 30, true, 1);
        var behind = Scene.Spawn(level.Pea, -1, 0).gameObject;
        // The attacker is at x = -1 behind a zombie facing +1, so front-only armour is skipped and
        // health drops from 100 to 80.
        Scene.Hit(zombie, 20, 1, 2, 2, behind);
        Assert.Equal((30f, 80f), (zombie.防具_当前值, zombie.生命值_当前值));
        zombie.特性_不受友方伤害 = true;
        Scene.Hit(zombie, 20, 1, 2, 2, Scene.Spawn(level.Zombie, 3, 0).gameObject);
        zombie.特征_无敌 = true;
        Scene.Hit(zombie, 20, 1, 2, 2, behind);
        // The friendly hit and the invincible hit leave both values unchanged.
        Assert.Equal((30f, 80f), (zombie.防具_当前值, zombie.生命值_当前值));
    }

    [Fact]
    public void a_removed_mushroom_makes_the_row_revenge_mushroom_attack_ahead_in_range()
    {
        var level = Level.Build();
        var prefab = level.Unit("复仇菇");
        prefab.AddComponent<AI_复仇菇ai>();
        float y = Level.RowY(2) - 0.5f;
        var revenge = Scene.Spawn(prefab, 0, y);
        (revenge.状态机_状态, revenge.攻击_范围, revenge.攻击_伤害值, revenge.判断_前进方向) = ("stand", 3, 20, 1);
        var mushroom = Scene.Spawn(level.Pea, 1, y);
        mushroom.种族_蘑菇 = true;
        var ahead = Scene.Spawn(level.Zombie, 2, y);
        var behind = Scene.Spawn(level.Zombie, -0.5f, y);
        var far = Scene.Spawn(level.Zombie, 5, y);
        Engine.RunFrame(0.02f);
        // Destroying the mushroom on the row is what moves the revenge mushroom from stand to
        // attack.
        Object.Destroy(mushroom.gameObject);
        Engine.RunFrame(0.02f);
        Assert.Equal("attack", revenge.状态机_状态);
        // Only the zombie at x = 2, ahead and within range 3, loses 20 health.
        Assert.Equal((80f, 100f, 100f), (ahead.生命值_当前值, behind.生命值_当前值, far.生命值_当前值));
    }
}
