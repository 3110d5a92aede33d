/*
 * Exercises planting and shovelling through map tiles: a selected battle card is clicked onto a
 * tile, which spends sun, restarts the cooldown and places the unit by layer rules. The Layer
 * helper sets a unit prefab's 种植判断 flags, and it sets the normal flag only when none of shell,
 * base or bean is asked for. Each test sets the matching 种植_ flags on the cards. Units already on
 * a tile are placed with Scene.On, and Level.UnitsOn reads what a tile holds. The shovel tests set
 * Input.mousePosition before each tile click, because the click point decides which layer is dug.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TileTests
{
    static GameObject Layer(Level level, string tag, bool shell = false, bool base_ = false, bool bean = false)
    {
        var prefab = level.Unit(tag);
        var unit = prefab.GetComponent<Data_单位主属性>();
        (unit.种植判断_普通, unit.种植判断_外壳, unit.种植判断_底座, unit.种植判断_咖啡豆) = (!shell && !base_ && !bean, shell, base_, bean);
        return prefab;
    }

    [Fact]
    public void planting_places_the_unit_below_the_tile_pays_and_restarts_the_cooldown()
    {
        var level = Level.Build();
        var card = Scene.Battle(level, level.Pea)[0];
        var tile = level.Tiles[(1, 2)];
        // Tile direction -1 is expected to carry over to the planted pea's 判断_前进方向.
        tile.方向 = -1;
        card.点击();
        // Planting spends the card's 100 of the starting 300 sun and sets the cooldown back to 0,
        // from which it counts up.
        tile.点击();
        var pea = Assert.Single(Level.UnitsOn(tile));
        // x = 1 matches the tile's column, and y is the 0.5 plant offset below row 2.
        Assert.Equal(new Vector3(1, Level.RowY(2) - 0.5f, 0), pea.transform.position);
        Assert.Equal(-1, pea.判断_前进方向);
        Assert.Equal(200, level.UI.资源_阳光);
        Assert.Equal(0, card.冷却_当前值);
        Assert.Null(level.UI.全局_当前选择卡槽);
        Assert.Equal("种植植物", Scene.Sounds.Last());
    }

    [Fact]
    public void moving_units_stand_0_3_lower()
    {
        var level = Level.Build();
        // Moving units stand 0.8 below the row, which is 0.3 lower than the 0.5 offset for plants.
        level.Sunflower.GetComponent<Data_单位主属性>().判断_移动型单位 = true;
        Scene.Battle(level, level.Sunflower)[0].点击();
        level.Tiles[(0, 2)].点击();
        Assert.Equal(Level.RowY(2) - 0.8f, Assert.Single(Level.UnitsOn(level.Tiles[(0, 2)])).transform.position.y, 4);
    }

    [Fact]
    public void each_layer_holds_one_unit_and_a_refused_plant_costs_nothing()
    {
        var level = Level.Build();
        var cards = Scene.Battle(level, level.Pea, Layer(level, "南瓜头", shell: true));
        (cards[1].种植_普通, cards[1].种植_外壳) = (false, true);
        var tile = level.Tiles[(0, 2)];
        // The pea placed here fills the normal layer, so the pea card is refused: no unit is
        // added, no sun is spent and the selection is kept.
        Scene.On(tile, level.Pea);
        cards[0].点击();
        tile.点击();
        Assert.Single(Level.UnitsOn(tile));
        Assert.Equal(300, level.UI.资源_阳光);
        Assert.Same(cards[0], level.UI.全局_当前选择卡槽);
        // The shell layer is free, so the pumpkin plants and costs 100, taking the sun from 300 to
        // 200.
        cards[1].点击();
        tile.点击();
        Assert.Equal(2, Level.UnitsOn(tile).Count);
        Assert.Equal(200, level.UI.资源_阳光);
    }

    [Fact]
    public void a_water_tile_takes_water_cards_and_land_cards_on_a_water_bearing_base()
    {
        var level = Level.Build(traySlots: 3);
        var lily = Layer(level, "莲叶", base_: true);
        var pad = lily.GetComponent<Data_单位主属性>();
        (pad.底座_水承载, pad.特性_可下水, pad.判断_身高) = (true, true, 0.4f);
        level.Pea.GetComponent<Data_单位主属性>().判断_移动型单位 = true;
        var cards = Scene.Battle(level, level.Pea, lily, Layer(level, "南瓜头", shell: true));
        (cards[1].种植_地面单位, cards[1].种植_水中单位, cards[1].种植_普通, cards[1].种植_底座) = (false, true, false, true);
        (cards[2].种植_普通, cards[2].种植_外壳) = (false, true);
        var water = level.Tiles[(2, 3)];
        // A land card on its own is refused on a water tile.
        cards[0].点击();
        water.点击();
        Assert.Empty(Level.UnitsOn(water));
        cards[1].点击();
        water.点击();
        cards[0].点击();
        water.点击();
        cards[2].点击();
        water.点击();
        Level.Run(0.1f);
        var units = Level.UnitsOn(water);
        Assert.Equal(new[] { "莲叶", "豌豆射手", "南瓜头" }, units.Select(u => u.标签));
        // Both ride the base once each, at its height, the moving pea too, so it doesn't drown.
        Assert.Equal(units.Skip(1), units[0].承载单位);
        Assert.Equal(0.4f, units[1].判断_高度);
        // The first three sounds are the picks. The refused pea plays nothing, and each of the
        // three plants plays the water sound, the land pea included.
        Assert.Equal(new[] { "种植植物_水中", "种植植物_水中", "种植植物_水中" }, Scene.Sounds.Skip(3));
    }

    [Fact]
    public void a_coffee_bean_needs_a_unit_in_state_sj_and_a_free_bean_layer()
    {
        var level = Level.Build();
        var card = Scene.Battle(level, Layer(level, "咖啡豆", bean: true))[0];
        (card.种植_地面单位, card.种植_普通, card.种植_咖啡豆) = (false, false, true);
        var tile = level.Tiles[(0, 2)];
        var shroom = Scene.On(tile, level.Pea);
        card.点击();
        tile.点击();
        Assert.Single(Level.UnitsOn(tile));
        shroom.状态机_状态 = "sj";
        tile.点击();
        Assert.Equal(2, Level.UnitsOn(tile).Count);
        // Cooldown 5 refuses the card click, so the next tile click plants nothing.
        card.冷却_当前值 = 5;
        card.点击();
        tile.点击();
        Assert.Equal(2, Level.UnitsOn(tile).Count);
    }

    [Fact]
    public void sandbox_planting_takes_the_sandbox_values_keeps_the_card_and_can_stack()
    {
        var level = Level.Build();
        var ui = level.UI;
        level.Pea.GetComponent<Data_单位主属性>().攻击_伤害值 = 20;
        (ui.沙盒模式, ui.沙盒数据_阵营, ui.沙盒数据_方向, ui.沙盒数据_无法移动) = (true, 2, -1, true);
        var card = Scene.Battle(level, level.Pea)[0];
        card.点击();
        (ui.沙盒数据栏_生命值.text, ui.沙盒数据栏_尺寸.text, ui.沙盒数据栏_攻击力.text) = ("500", "150", "");
        var tile = level.Tiles[(0, 2)];
        tile.点击();
        var pea = Assert.Single(Level.UnitsOn(tile));
        Assert.Equal((500f, 500f, 1.5f, 20f, 1f), (pea.生命值_上限值, pea.生命值_当前值, pea.属性修正_尺寸, pea.攻击_伤害值, pea.状态_移动动画));
        Assert.Equal((2, -1f, true), (pea.判断_阵营, pea.判断_前进方向, pea.状态_无法移动));
        // Sandbox planting costs no sun and keeps the card selected; with 植物叠加, a second pea can
        // then share the normal layer.
        Assert.Equal(300, ui.资源_阳光);
        Assert.Same(card, ui.全局_当前选择卡槽);
        ui.沙盒数据_植物叠加 = true;
        tile.点击();
        Assert.Equal(2, Level.UnitsOn(tile).Count);
    }

    [Fact]
    public void a_purple_card_replaces_its_base_unit_and_needs_one()
    {
        var level = Level.Build();
        var card = Scene.Battle(level, level.Unit("机枪豌豆"))[0];
        (card.紫卡, card.绿卡) = (true, false);
        var tile = level.Tiles[(0, 2)];
        card.点击();
        tile.点击();
        Assert.Empty(Level.UnitsOn(tile));
        Scene.On(tile, level.Unit("双重豌豆"));
        tile.点击();
        // The tile is read after a frame, once the replaced unit's removal has finished.
        Engine.RunFrame(0.02f);
        Assert.Equal("机枪豌豆", Assert.Single(Level.UnitsOn(tile)).标签);
        Assert.Equal(200, level.UI.资源_阳光);
    }

    [Fact]
    public void the_sniper_takes_any_green_pea_and_忧郁菇_keeps_the_coffee_bean()
    {
        var level = Level.Build();
        var cards = Scene.Battle(level, level.Unit("狙击豌豆"), level.Unit("忧郁菇"));
        foreach (var card in cards) (card.紫卡, card.绿卡) = (true, false);
        Data_地图格子 peaTile = level.Tiles[(0, 2)], fumeTile = level.Tiles[(1, 2)];
        // A plain pea is enough of a base for the sniper card.
        Scene.On(peaTile, level.Pea);
        // The 大喷菇 is marked as using a coffee bean, and the 忧郁菇 that replaces it is expected to
        // keep that flag.
        Scene.On(fumeTile, level.Unit("大喷菇")).特性_使用咖啡豆 = true;
        cards[0].点击();
        peaTile.点击();
        cards[1].点击();
        fumeTile.点击();
        Engine.RunFrame(0.02f);
        Assert.Equal("狙击豌豆", Assert.Single(Level.UnitsOn(peaTile)).标签);
        Assert.True(Assert.Single(Level.UnitsOn(fumeTile)).特性_使用咖啡豆);
    }

    [Fact]
    public void a_snake_grass_card_adds_a_head_up_to_3()
    {
        var level = Level.Build();
        var prefab = level.Unit("蛇草");
        prefab.AddComponent<AI_蛇草ai>();
        var card = Scene.Battle(level, prefab)[0];
        var tile = level.Tiles[(0, 2)];
        var snake = Scene.On(tile, prefab);
        card.点击();
        tile.点击();
        // Planting onto the existing snake grass adds a head, taking the count to 2 and playing
        // "stand2" on loop.
        Assert.Equal(2, snake.状态_蛇草头);
        Assert.Equal(("stand2", -1), (snake.Data_Arm.animation.lastAnimationName, snake.Data_Arm.animation.lastPlayTimes));
        // Set straight to 3, the head count is expected to stay at 3, with still one unit on the
        // tile.
        snake.状态_蛇草头 = 3;
        card.冷却_当前值 = 5;
        card.点击();
        tile.点击();
        Assert.Equal(3, snake.状态_蛇草头);
        Assert.Single(Level.UnitsOn(tile));
    }

    [Fact]
    public void a_pea_planted_near_the_godfather_gets_its_buff()
    {
        var level = Level.Build();
        var godfather = level.Unit("豌豆教父");
        godfather.AddComponent<AI_豌豆教父ai>();
        var cards = Scene.Battle(level, level.Pea, level.Sunflower);
        Scene.On(level.Tiles[(0, 2)], godfather);
        // A frame runs after the godfather is placed on tile 0 and before the pea and sunflower
        // are planted on tiles 1 and 2 of the same row.
        Engine.RunFrame(0.02f);
        cards[0].点击();
        level.Tiles[(1, 2)].点击();
        cards[1].点击();
        level.Tiles[(2, 2)].点击();
        Assert.True(Level.UnitsOn(level.Tiles[(1, 2)])[0].状态_豌豆教父BUFF > 0);
        // The buff is expected only on the pea, not on the sunflower next to it.
        Assert.Equal(0, Level.UnitsOn(level.Tiles[(2, 2)])[0].状态_豌豆教父BUFF);
    }

    [Fact]
    public void the_shovel_digs_the_normal_layer_first_above_the_tile_and_the_shell_below()
    {
        var level = Level.Build();
        // Tagging the shovel's unit lets the test count shovel objects with FindGameObjectsWithTag
        // after digging.
        level.Shovel.资源_单位.tag = "铲子";
        var tile = level.Tiles[(1, 2)];
        var pea = Scene.On(tile, level.Pea);
        var pumpkin = Scene.On(tile, Layer(level, "南瓜头", shell: true));
        level.Shovel.点击();
        // A click at the tile centre digs the normal-layer pea, setting 铲除 and health 0 and
        // leaving the pumpkin.
        Input.mousePosition = tile.transform.position;
        tile.点击();
        Assert.Equal((true, 0f, false), (pea.铲除, pea.生命值_当前值, pumpkin.铲除));
        Assert.Null(level.UI.全局_当前选择卡槽);
        Assert.Equal("铲子", Scene.Sounds.Last());
        Assert.Single(GameObject.FindGameObjectsWithTag("铲子"));
        (pea.铲除, pea.生命值_当前值) = (false, 100);
        level.Shovel.点击();
        Input.mousePosition = tile.transform.position + new Vector3(0, -0.2f, 0);
        tile.点击();
        Assert.Equal((false, true), (pea.铲除, pumpkin.铲除));
    }

    [Fact]
    public void units_that_cannot_be_dug_stay_the_base_goes_last_and_sandbox_keeps_the_shovel()
    {
        var level = Level.Build();
        level.UI.沙盒模式 = true;
        var tile = level.Tiles[(1, 2)];
        var pea = Scene.On(tile, level.Pea);
        pea.特性_不能被铲掉 = true;
        var pad = Scene.On(tile, Layer(level, "莲叶", base_: true));
        level.Shovel.点击();
        Input.mousePosition = tile.transform.position;
        // The pea can't be dug, so the click falls to the base; in sandbox mode the shovel stays
        // selected afterwards.
        tile.点击();
        Assert.Equal((false, true), (pea.铲除, pad.铲除));
        Assert.Same(level.Shovel, level.UI.全局_当前选择卡槽);
        // One unit a click: the shell above the tile, the normal plant below it, never the base too.
        Data_地图格子 upper = level.Tiles[(0, 2)], lower = level.Tiles[(2, 2)];
        // Each tile pairs one layer with a base, to show that the base stays whichever layer is
        // dug.
        var shell = Scene.On(upper, Layer(level, "南瓜头", shell: true));
        var shellBase = Scene.On(upper, Layer(level, "莲叶", base_: true));
        var plant = Scene.On(lower, level.Pea);
        var plantBase = Scene.On(lower, Layer(level, "莲叶", base_: true));
        Input.mousePosition = upper.transform.position;
        upper.点击();
        Input.mousePosition = lower.transform.position + new Vector3(0, -0.2f, 0);
        lower.点击();
        Assert.Equal((true, false, true, false), (shell.铲除, shellBase.铲除, plant.铲除, plantBase.铲除));
    }
}
