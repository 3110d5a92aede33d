/*
 * Exercises the card pickers and the battle tray. Picking fills and frees tray slots, starting the
 * battle turns the filled slots into battle cards, and battle cards then allow selection only if
 * cooldown, sun, sandbox mode and field counts permit it. Pickers and tray slots point at each
 * other through 选卡关联, so a click on either end has to clear both. The later tests cover what a
 * card shows each frame and how its price changes, and these only show after Engine.RunFrame or
 * Level.Run. The 霸王蕉 card, unlocked by a save flag or by camp-2 kills, comes last.
 */
using UnityEngine;
using Xunit;

public class CardTests
{
    [Fact]
    public void picking_a_card_fills_the_first_free_slot_and_a_second_click_returns_it()
    {
        var level = Level.Build();
        // The first picker holds the pea, and the tray starts empty, so slot 0 is the first free
        // slot.
        var picker = level.Pickers.GetChild(0).GetComponent<Data_卡槽>();
        var slot = level.UI.UI_卡牌框集[0];
        picker.点击();
        Assert.Same(level.Pea, slot.资源_单位);
        Assert.Same(slot, picker.选卡关联);
        Assert.Same(picker, slot.选卡关联);
        Assert.Same(picker.资源_图像, level.UI.UI_选卡信息图像.sprite);
        Assert.Equal("豌豆射手的介绍", level.UI.UI_选卡信息文字.text);
        // Scene.Sounds lists every sound played since the level was built, so this also proves
        // that the pick played nothing else.
        Assert.Equal(new[] { "选取卡槽" }, Scene.Sounds);

        picker.点击();
        Assert.Null(slot.资源_单位);
        Assert.False(picker.选中);
    }

    [Fact]
    public void with_every_slot_full_a_pick_does_nothing()
    {
        // With a single tray slot, the pea takes it and the second picker has nowhere to go.
        var level = Level.Build(traySlots: 1);
        level.Pickers.GetChild(0).GetComponent<Data_卡槽>().点击();
        var sunflower = level.Pickers.GetChild(1).GetComponent<Data_卡槽>();
        sunflower.点击();
        Assert.False(sunflower.选中);
        Assert.Same(level.Pea, level.UI.UI_卡牌框集[0].资源_单位);
    }

    [Fact]
    public void clicking_a_filled_tray_slot_empties_it_and_unselects_its_picker()
    {
        var level = Level.Build();
        var picker = level.Pickers.GetChild(0).GetComponent<Data_卡槽>();
        picker.点击();
        level.UI.UI_卡牌框集[0].点击();
        Assert.Null(level.UI.UI_卡牌框集[0].资源_单位);
        Assert.False(picker.选中);
        // Emptying the slot also blanks the info text that the pick filled in.
        Assert.Equal("", level.UI.UI_选卡信息文字.text);
    }

    [Fact]
    public void an_info_entry_toggles_its_selection_and_the_info_panel()
    {
        var level = Level.Build();
        // The entry has no unit; only its image and text are set, so the test exercises the info
        // path alone.
        var entry = level.Card(null, null, 0, 0);
        entry.模式_信息框 = true;
        entry.资源_图像 = new Sprite();
        entry.资源_信息文字 = "介绍";
        entry.点击();
        Assert.True(entry.选中);
        Assert.Same(entry.资源_图像, level.UI.UI_选卡信息图像.sprite);
        Assert.Equal("介绍", level.UI.UI_选卡信息文字.text);
        entry.点击();
        Assert.False(entry.选中);
        Assert.Null(level.UI.UI_选卡信息图像.sprite);
        Assert.Equal("", level.UI.UI_选卡信息文字.text);
    }

    [Fact]
    public void starting_the_battle_makes_battle_cards_and_drops_empty_slots()
    {
        // Three slots but one unit: slots 1 and 2 stay empty, Scene.Battle's array leaves them
        // out, and they are hidden.
        var level = Level.Build(traySlots: 3);
        var empty = level.UI.UI_卡牌框集[1];
        var card = Assert.Single(Scene.Battle(level, level.Pea));
        Assert.True(card.模式_战斗框);
        Assert.False(card.模式_被选卡框);
        // Scene.Battle gives each picker a price of 100, which the battle card takes as its
        // starting price.
        Assert.Equal(100, card.资源_初始价格);
        Assert.False(empty.gameObject.activeSelf);
        // Its picker returns it while it is selected: the battle card is left empty, and no frame,
        // click or kill fails on it.
        card.点击();
        card.选卡关联.点击();
        Engine.RunFrame(0.02f);
        card.点击();
        // The empty card is still the selection here, and planting with it must place nothing, as
        // checked below.
        level.Tiles[(0, 2)].点击();
        // A 500-damage kill runs the card updates that follow kills, and they must not fail on the
        // empty card.
        Scene.Hit(Scene.Spawn(level.Zombie, 5, 0), 500, 1, 2, 0, Scene.Spawn(level.Pea, 6, 0).gameObject);
        Assert.Empty(Engine.ErrorsLogged);
        Assert.Empty(Level.UnitsOn(level.Tiles[(0, 2)]));
    }

    [Fact]
    public void a_ready_affordable_card_is_the_one_selection_and_a_second_click_clears_it()
    {
        var level = Level.Build();
        var cards = Scene.Battle(level, level.Pea, level.Sunflower);
        cards[0].点击();
        Assert.Same(cards[0], level.UI.全局_当前选择卡槽);
        // There is one current selection: choosing the second card unselects the first instead of
        // keeping both.
        cards[1].点击();
        Assert.Same(cards[1], level.UI.全局_当前选择卡槽);
        Assert.False(cards[0].选中);
        cards[1].点击();
        Assert.Null(level.UI.全局_当前选择卡槽);
    }

    [Fact]
    public void a_card_cooling_down_or_short_of_sun_plays_the_error_sound()
    {
        var level = Level.Build();
        var cards = Scene.Battle(level, level.Pea, level.Sunflower);
        // Any cooldown above 0 blocks the pea, and 99 sun is one short of the sunflower's price of
        // 100.
        cards[0].冷却_当前值 = 1;
        cards[0].点击();
        level.UI.资源_阳光 = 99;
        cards[1].点击();
        Assert.Null(level.UI.全局_当前选择卡槽);
        // Building the battle plays two 选取卡槽 sounds first, so the two error sounds sit at indices
        // 2 and 3.
        Assert.Equal(new[] { "错误", "错误" }, Scene.Sounds.GetRange(2, 2));
    }

    [Fact]
    public void in_sandbox_mode_selection_shows_the_stats_and_deselection_clears_them()
    {
        var level = Level.Build();
        level.UI.沙盒模式 = true;
        // A size of 1.5 is expected to show as "150" in the sandbox size field.
        level.Pea.GetComponent<Data_单位主属性>().属性修正_尺寸 = 1.5f;
        var card = Scene.Battle(level, level.Pea)[0];
        card.点击();
        Assert.Equal("100", level.UI.沙盒数据栏_生命值.text);
        Assert.Equal("150", level.UI.沙盒数据栏_尺寸.text);
        card.点击();
        Assert.Equal("", level.UI.沙盒数据栏_尺寸.text);
    }

    [Fact]
    public void a_霸王蕉_card_with_two_on_the_field_is_refused_outside_sandbox()
    {
        var level = Level.Build();
        var banana = level.Unit("霸王蕉");
        var card = Scene.Battle(level, banana)[0];
        // With two 霸王蕉 on the field a pick is refused; sandbox mode lifts that limit.
        Scene.Spawn(banana, 0, 0);
        Scene.Spawn(banana, 1, 0);
        card.点击();
        Assert.Null(level.UI.全局_当前选择卡槽);
        level.UI.沙盒模式 = true;
        card.点击();
        Assert.Same(card, level.UI.全局_当前选择卡槽);
    }

    [Fact]
    public void the_card_shows_its_frame_cooldown_and_what_it_lacks()
    {
        var level = Level.Build();
        var card = Scene.Battle(level, level.Pea)[0];
        (card.紫卡, card.绿卡) = (true, false);
        card.冷却_当前值 = 0;
        // At speed 2, one second of Level.Run should cool the card by about 2, from 0 into the
        // range 2 to 2.1. The mask then fills to 1 - 2/5 = 0.6, where 5 matches the last argument
        // that Scene.Battle passes to level.Picker.
        level.Game.游戏属性_游戏速度 = 2;
        // 50 sun is below the price of 100, so the price is expected in red while the cooling
        // card's image is greyed.
        level.UI.资源_阳光 = 50;
        Level.Run(1);
        Assert.Same(level.UI.卡槽图像_紫卡, card.UI_图像框.sprite);
        Assert.InRange(card.冷却_当前值, 2f, 2.1f);
        Assert.Equal(1 - card.冷却_当前值 / 5, card.UI_冷却遮罩.fillAmount, 3);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), card.UI_图像.color);
        Assert.Equal(new Color(1, 0.25f, 0.25f), card.UI_价格.color);
        Assert.Equal("100", card.UI_价格.text);
    }

    [Fact]
    public void each_seedling_on_the_field_takes_10_off_the_hunter_down_to_0()
    {
        var level = Level.Build();
        var card = Scene.Battle(level, level.Unit("迅猛萝猎手"))[0];
        // From a start price of 25, one seedling takes 10 off, leaving 15. Three would take 30,
        // which stops at 0.
        card.资源_初始价格 = 25;
        var seedling = level.Unit("迅猛萝幼苗");
        // The seedlings go on rows 1 to 3 at the 0.5 plant offset, so each one counts on its own
        // row.
        Scene.Spawn(seedling, 0, Level.RowY(1) - 0.5f);
        Engine.RunFrame(0.02f);
        Engine.RunFrame(0.02f);
        Assert.Equal(15, card.资源_价格);
        Scene.Spawn(seedling, 0, Level.RowY(2) - 0.5f);
        Scene.Spawn(seedling, 0, Level.RowY(3) - 0.5f);
        Engine.RunFrame(0.02f);
        Engine.RunFrame(0.02f);
        Assert.Equal(0, card.资源_价格);
    }

    [Fact]
    public void the_endless_save_flag_unlocks_霸王蕉_at_start()
    {
        var level = Level.Build();
        // The flag is set before the frame that reads it and deleted afterwards, so no flag
        // carries over to later tests.
        PlayerPrefs.SetInt("无尽存档_霸王蕉", 1);
        level.UI.无尽模式 = true;
        var picker = level.Picker(level.Unit("霸王蕉"), 0, 5);
        picker.无法使用 = true;
        picker.资源_图像2 = new Sprite();
        Engine.RunFrame(0.02f);
        PlayerPrefs.DeleteAll();
        Assert.False(picker.无法使用);
        // Unlocking sets the price to 300 and swaps in 资源_图像2.
        Assert.Equal(300, picker.资源_价格);
        Assert.Same(picker.资源_图像2, picker.UI_图像.sprite);
    }

    [Fact]
    public void kills_of_camp_2_units_unlock_a_locked_霸王蕉_card_at_20()
    {
        var level = Level.Build();
        // The picker starts at 18, two kills short of the 20 that unlocks it.
        var picker = level.Picker(level.Unit("霸王蕉"), 18, 5);
        picker.无法使用 = true;
        picker.点击();
        level.UI.开始战斗();
        var card = level.UI.UI_卡牌框集[0];
        var zombie = Scene.Spawn(level.Zombie, 5, 0);
        var friend = Scene.Spawn(level.Pea, 6, 0);
        // The first hit uses delivery 2, and the next one hits the pea; neither counts, so the
        // price stays 18.
        Scene.Hit(zombie, 500, 1, 2, 2, friend.gameObject);
        Scene.Hit(friend, 500, 1, 2, 0, zombie.gameObject);
        Assert.Equal(18, card.资源_初始价格);
        // These two delivery-0 hits on the same zombie raise the price only once, to 19.
        Scene.Hit(zombie, 500, 1, 2, 0, friend.gameObject);
        Scene.Hit(zombie, 500, 1, 2, 0, friend.gameObject);
        Assert.Equal(19, card.资源_初始价格);
        // A second zombie brings the count to 20, and the card unlocks at 300.
        Scene.Hit(Scene.Spawn(level.Zombie, 5, 1), 500, 1, 2, 0, friend.gameObject);
        Assert.Equal(300, card.资源_初始价格);
        Assert.False(card.无法使用);
    }
}
