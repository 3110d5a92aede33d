using UnityEngine;
using Xunit;

public class BattlefieldTests
{
    [Fact]
    public void J20_a_camp_2_unit_reaching_the_loss_line_ends_the_game()
    {
        var level = Level.Build();
        Scene.Spawn(level.Zombie, -1.5f, Level.RowY(2) - 0.8f);
        Engine.RunFrame(0.02f);
        Assert.True(level.UI.游戏结束);
        Assert.Equal(0, level.Game.游戏属性_游戏速度);
        Assert.True(level.UI.UI_失败面板.activeSelf);
    }
}
