/*
 * Checks how spawned units are sorted into rows, drown in water and trip the loss line. Each test
 * builds a fresh level, spawns units with Scene.Spawn, then steps time with Engine.RunFrame or
 * Level.Run before asserting, so nothing is read until at least one 0.02 s frame has run after the
 * spawn.
 */
using UnityEngine;
using Xunit;

public class BattlefieldTests
{
    [Fact]
    public void a_unit_entering_a_row_joins_that_row()
    {
        var level = Level.Build();
        // 0.5 below a row's y is where Scene.On puts plants on a tile, so the pea should be
        // counted in row 4 and in no other row.
        var pea = Scene.Spawn(level.Pea, 0, Level.RowY(4) - 0.5f);
        Engine.RunFrame(0.02f);
        Assert.Equal(4, pea.判断_行);
        Assert.Contains(pea, level.Game.单位集_获取(4));
        Assert.Empty(level.Game.单位集_获取(3));
    }

    [Fact]
    public void a_unit_in_water_that_cannot_swim_drowns_with_a_splash()
    {
        var level = Level.Build();
        // Tagging the splash prefab lets FindGameObjectsWithTag count the splashes that drowning
        // creates.
        level.Game.特效_水花.tag = "水花";
        var zombie = Scene.Spawn(level.Zombie, 2, Level.RowY(3) - 0.5f);
        Engine.RunFrame(0.02f);
        Assert.True(zombie.判断_在水中);
        // The first frame sets the water flag, and the unit is expected to be gone only after this
        // second frame.
        Engine.RunFrame(0.02f);
        Assert.True(zombie == null);
        Assert.Equal("水花", Scene.Sounds[^1]);
        Assert.Equal(0.7f, Assert.Single(GameObject.FindGameObjectsWithTag("水花")).transform.localScale.x, 4);
    }

    [Fact]
    public void swimmers_and_flyers_stay_and_the_water_flag_follows_exit()
    {
        var level = Level.Build();
        var swimmer = Scene.Spawn(level.Zombie, 2, Level.RowY(3) - 0.5f);
        swimmer.特性_可下水 = true;
        var flyer = Scene.Spawn(level.Zombie, 2, Level.RowY(3) - 0.5f);
        flyer.判断_碰撞类型 = 单位_碰撞类型.飞行;
        // Both units stand in row 3's water for 0.1 s; moving the swimmer to (5, 0) must clear its
        // flag on the next frame.
        Level.Run(0.1f);
        Assert.True(swimmer.判断_在水中 && swimmer != null && flyer != null);
        swimmer.transform.position = new Vector3(5, 0, 0);
        Engine.RunFrame(0.02f);
        Assert.False(swimmer.判断_在水中);
    }

    [Fact]
    public void a_camp_2_unit_reaching_the_loss_line_ends_the_game()
    {
        var level = Level.Build();
        // x = -1.5 is past the loss line, and 0.8 below the row is where moving units stand on a
        // row.
        Scene.Spawn(level.Zombie, -1.5f, Level.RowY(2) - 0.8f);
        Engine.RunFrame(0.02f);
        Assert.True(level.UI.游戏结束);
        Assert.Equal(0, level.Game.游戏属性_游戏速度);
        Assert.True(level.UI.UI_失败面板.activeSelf);
    }

    [Fact]
    public void the_loss_line_ignores_a_paused_game_a_weakened_enemy_and_its_own_camp()
    {
        var level = Level.Build();
        // The first zombie reaches the line during a paused frame, and it must not end the game in
        // the later running frame either.
        level.Game.游戏属性_游戏速度 = 0;
        Scene.Spawn(level.Zombie, -1.5f, Level.RowY(2) - 0.8f);
        Engine.RunFrame(0.02f);
        level.Game.游戏属性_游戏速度 = 1;
        // A critical health of 100 makes this zombie the weakened case; the pea on row 4 is the
        // own-camp case.
        Scene.Spawn(level.Zombie, -1.5f, Level.RowY(3) - 0.8f).生命值_临界值 = 100;
        Scene.Spawn(level.Pea, -1.5f, Level.RowY(4) - 0.5f);
        Engine.RunFrame(0.02f);
        Assert.False(level.UI.游戏结束);
        Assert.False(level.UI.UI_失败面板.activeSelf);
    }
}
