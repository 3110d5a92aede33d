/*
 * Checks short-lived helper objects: buff effects that follow a unit and end with its buff, the
 * space AI that ends with its owner, projectile lifetime and its animation relay, and an
 * encyclopedia entry that fills the shared panel. The Effect helper builds an effect object with a
 * child armature that carries a SortingGroup. It sets the effect's fields through dynamic, so one
 * helper serves all three buff classes that carry those field names. Destroy finishes at the end
 * of a frame, which is why frames run after a destroy and before a null check.
 */
using DragonBones;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
    static UnityArmatureComponent Effect<T>(Data_单位主属性 unit) where T : MonoBehaviour
    {
        var gameObject = new GameObject("特效");
        var armature = Level.Part<UnityArmatureComponent>("Armature", gameObject.transform);
        armature.gameObject.AddComponent<SortingGroup>();
        dynamic effect = gameObject.AddComponent<T>();
        (effect.Data_Arm, effect.Data_主属性, effect.动画, effect.高度) = (armature, unit, "loop", 1f);
        return armature;
    }

    [Theory]
    [InlineData("蝴蝶兰加速")]
    [InlineData("魔法柠檬BUFF")]
    [InlineData("黑暗骑士守护")]
    public void a_buff_effect_loops_follows_its_unit_and_goes_when_the_buff_runs_out(string buff)
    {
        var level = Level.Build();
        var unit = Scene.Spawn(level.Pea, 0, 0);
        // A unit height of 0.5 plus the effect's 高度 of 1 puts the effect at y = 1.5 over the unit
        // at y = 0.
        unit.判断_高度 = 0.5f;
        Scene.Status(unit, buff, 1);
        var armature = buff == "蝴蝶兰加速" ? Effect<TX_蝴蝶兰Buff>(unit) : buff == "魔法柠檬BUFF" ? Effect<TX_魔法柠檬Buff>(unit) : Effect<TX_黑暗骑士守护Buff>(unit);
        Engine.RunFrame(0.02f);
        Assert.Equal(("loop", -1), (armature.animation.lastAnimationName, armature.animation.lastPlayTimes));
        Assert.Equal(new Vector3(0, 1.5f, 0), armature.transform.parent.position);
        Assert.Equal(850, armature.GetComponent<SortingGroup>().sortingOrder);
        // 1.1 s outlasts the 1 s buff given by Scene.Status, so the effect must be gone.
        Level.Run(1.1f);
        Assert.True(armature == null);
    }

    [Fact]
    public void a_buff_effect_goes_with_its_unit_or_on_a_DEATH_frame_event()
    {
        var level = Level.Build();
        var unit = Scene.Spawn(level.Pea, 0, 0);
        var other = Scene.Spawn(level.Pea, 1, 0);
        Scene.Status(unit, "蝴蝶兰加速", 10);
        Scene.Status(other, "蝴蝶兰加速", 10);
        var first = Effect<TX_蝴蝶兰Buff>(unit);
        var second = Effect<TX_蝴蝶兰Buff>(other);
        Engine.RunFrame(0.02f);
        Object.Destroy(unit.gameObject);
        // The DEATH frame event ends the second effect while its unit lives and its 10 s buff
        // still runs; the first effect ends because its unit is destroyed.
        second.DispatchEvent("frameEvent", new EventObject { name = "DEATH" });
        Engine.RunFrame(0.02f);
        Engine.RunFrame(0.02f);
        Assert.True(first == null && second == null);
    }

    [Fact]
    public void the_space_ai_goes_once_its_owner_is_gone()
    {
        Level.Build();
        var owner = new GameObject("主人");
        var ai = new GameObject("空格").AddComponent<AI_空格ai>();
        ai.主人 = owner;
        Engine.RunFrame(0.02f);
        Assert.False(ai == null);
        // Two frames run after the owner is destroyed before the AI is expected to be gone.
        Object.Destroy(owner);
        Engine.RunFrame(0.02f);
        Engine.RunFrame(0.02f);
        Assert.True(ai == null);
    }

    [Fact]
    public void a_projectile_lifetime_counts_down_in_game_time()
    {
        var level = Level.Build();
        var bullet = Level.Part<Data_子弹主属性>("子弹", null);
        bullet.生命周期 = 0.5f;
        // 0.4 s of the 0.5 s lifetime passes, a paused second then costs nothing, and 0.2 s more
        // runs it out.
        Level.Run(0.4f);
        level.Game.游戏属性_游戏速度 = 0;
        Level.Run(1);
        Assert.False(bullet == null);
        level.Game.游戏属性_游戏速度 = 1;
        Level.Run(0.2f);
        Assert.True(bullet == null);
    }

    [Fact]
    public void the_animation_relay_switches_the_collider_on_and_removes_the_projectile()
    {
        Level.Build();
        var collider = Level.Part<BoxCollider2D>("子弹", null);
        collider.enabled = false;
        var bullet = collider.gameObject.AddComponent<Data_子弹主属性>();
        // The relay sits on a child of the projectile, so 动画结束 has to remove the parent object
        // that holds Data_子弹主属性.
        var relay = Level.Part<Data_子弹动画结束>("动画", collider.transform);
        Engine.RunFrame(0.02f);
        relay.动画开始();
        Assert.True(collider.enabled);
        relay.动画结束();
        Engine.RunFrame(0.02f);
        Assert.True(bullet == null);
        Assert.Empty(Engine.ErrorsLogged);
    }

    [Fact]
    public void an_encyclopedia_entry_shows_its_picture_and_once_pressed_fills_the_panel()
    {
        var level = Level.Build();
        var entry = Level.Part<Data_图鉴主属性>("图鉴", null);
        entry.显示图片 = Level.Part<Image>("图片", entry.transform);
        (entry.资源_图片, entry.资源_文字属性, entry.资源_文字简介, entry.资源_文字抗性, entry.资源_文字描述) = (new Sprite(), "属性", "简介", "抗性", "描述");
        Engine.RunFrame(0.02f);
        Assert.Same(entry.资源_图片, entry.显示图片.sprite);
        // A frame runs after 按下 before the panel is read; the panel takes the picture and the four
        // texts in order.
        entry.按下();
        Engine.RunFrame(0.02f);
        var panel = level.Encyclopedia;
        Assert.Same(entry, panel.当前选择图鉴);
        Assert.Same(entry.资源_图片, panel.UI_图鉴图像.sprite);
        Assert.Equal(new[] { "属性", "简介", "抗性", "描述" }, new[] { panel.UI_图鉴属性.text, panel.UI_图鉴简介.text, panel.UI_图鉴抗性.text, panel.UI_图鉴描述.text });
    }
}
