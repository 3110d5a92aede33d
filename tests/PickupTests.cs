/*
 * Checks pickups and floating visuals that run on their own timers: sun that falls, waits and
 * fades, a warning caption, bouncing text and debris. The Sun helper places the level's sun prefab
 * at a given height and sets 从天而降 before any frame runs. Debris gives its object a landing y equal
 * to its start y. Each test drives time with Level.Run, then checks position, sounds and the sun
 * total, and finally that the object removed itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PickupTests
{
    static Data_阳光 Sun(Level level, bool sky, float y)
    {
        var sun = Object.Instantiate(level.Sun, new Vector3(0, y, 0), Quaternion.identity).GetComponent<Data_阳光>();
        sun.从天而降 = sky;
        return sun;
    }

    [Fact]
    public void sky_sun_falls_waits_and_a_click_collects_it_once()
    {
        var level = Level.Build();
        var sun = Sun(level, sky: true, y: 1);
        // Sun from the sky, dropped from y = 1, should settle at y = 0 within 2 s without being
        // collected; the level starts with 300 sun.
        Level.Run(2);
        Assert.Equal(0, sun.transform.position.y);
        Assert.Equal(300, level.UI.资源_阳光);
        sun.拾取阳光();
        // The second pickup must add nothing: 300 becomes 325 rather than 350, and only one sound
        // plays.
        sun.拾取阳光();
        Assert.Equal(325, level.UI.资源_阳光);
        Assert.Equal(new[] { "拾取阳光" }, Scene.Sounds);
        // Once collected, the sun is gone within 3 s, and the sun label reads 325.
        Level.Run(3);
        Assert.True(sun == null);
        Assert.Equal("325", level.UI.UI_阳光框.text);
    }

    [Fact]
    public void thrown_sun_collects_itself_on_landing_and_sun_left_alone_fades_out()
    {
        var level = Level.Build();
        // Sun that isn't from the sky collects itself on landing, adding 25 within 1.5 s with no
        // click.
        Sun(level, sky: false, y: 0.5f);
        var waiting = Sun(level, sky: true, y: 0);
        Level.Run(1.5f);
        Assert.Equal(325, level.UI.资源_阳光);
        // By 11 s in all, the sun left alone is fading, with alpha between 0.5 and 0.9, and 3 s
        // later it is gone.
        Level.Run(9.5f);
        Assert.InRange(waiting.阳光内核.color.a, 0.5f, 0.9f);
        Level.Run(3);
        Assert.True(waiting == null);
    }

    [Fact]
    public void the_warning_caption_shrinks_to_1_5_shakes_warns_once_and_goes()
    {
        Level.Build();
        var caption = Level.Part<Data_字幕>("字幕", null);
        caption.字幕 = Level.Part<SpriteRenderer>("图像", caption.transform);
        (caption.图像, caption.警告音) = (new Sprite(), true);
        caption.音效_警告音.Add(new AudioClip { name = "警告" });
        // Scale 2 is expected to shrink to 1.5 within 0.2 s while the caption shakes away from
        // 初始位置.
        caption.transform.localScale = new Vector3(2, 2, 2);
        Level.Run(0.2f);
        Assert.Equal(1.5f, caption.transform.localScale.x);
        Assert.NotEqual(caption.初始位置, caption.transform.position);
        Assert.Same(caption.图像, caption.字幕.sprite);
        // Only one 警告 plays, though several frames have run.
        Assert.Equal(new[] { "警告" }, Scene.Sounds);
        Level.Run(0.15f);
        Assert.True(caption == null);
    }

    [Fact]
    public void floating_text_bounces_sorts_by_height_fades_and_goes_in_one_second()
    {
        Level.Build();
        var text = Level.Part<Canvas>("字幕", null).gameObject.AddComponent<Data_嘈杂石榴字幕主属性>();
        text.图像 = Level.Part<Text>("文字", text.transform).transform;
        text.transform.position = new Vector3(0, -1, 0);
        (text.尺寸, text.Y落点) = (1, -1);
        Level.Run(0.9f);
        Assert.True(text.落地次数 >= 1);
        Assert.Equal(200, text.GetComponent<Canvas>().sortingOrder);
        Assert.True(text.图像.GetComponent<Text>().color.a < 1);
        Level.Run(0.2f);
        Assert.True(text == null);
    }

    static Data_掉落物主属性 Debris(float x, float y)
    {
        var debris = Level.Part<Data_掉落物主属性>("掉落物", null);
        debris.图像 = Level.Part<SpriteRenderer>("图像", debris.transform).transform;
        debris.transform.position = new Vector3(x, y, 0);
        (debris.尺寸, debris.Y落点) = (1, y);
        return debris;
    }

    [Fact]
    public void debris_flies_spins_bounces_twice_fades_and_goes_in_2_seconds()
    {
        Level.Build();
        var debris = Debris(0, 0);
        Level.Run(1.9f);
        Assert.True(debris.落地次数 >= 2);
        Assert.NotEqual(0, debris.图像.eulerAngles.z);
        // The spinning image moves only up and down over the root.
        Assert.Equal(debris.transform.position.x, debris.图像.position.x, 4);
        Assert.True(debris.图像.GetComponent<SpriteRenderer>().color.a < 1);
        Level.Run(0.2f);
        Assert.True(debris == null);
    }

    [Fact]
    public void debris_landing_in_water_splashes_and_goes()
    {
        var level = Level.Build();
        level.Game.特效_水花.tag = "水花";
        // A 20 x 1 collider tagged 水路 at y = -5 covers the debris's landing point at (0, -5).
        var pond = Level.Part<BoxCollider2D>("池塘", null);
        (pond.tag, pond.size) = ("水路", new Vector2(20, 1));
        pond.transform.position = new Vector3(0, -5, 0);
        var debris = Debris(0, -5);
        // Within 1 s the debris must land, splash once with one sound, and remove itself.
        Level.Run(1);
        Assert.True(debris == null);
        Assert.Equal(new[] { "水花" }, Scene.Sounds);
        Assert.Single(GameObject.FindGameObjectsWithTag("水花"));
    }
}
