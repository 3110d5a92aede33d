using System.Collections.Generic;
using System.Linq;
using DragonBones;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

/// <summary>
/// The host's part: one small level built in code, as a Unity scene would hold it. Sprites and
/// sounds are blank placeholders; unit prefabs wait under an inactive holder.
/// </summary>
public class Level
{
    public Mannger_游戏管理器 Game;
    public Mannger_UI管理器 UI;
    public Mannger_图鉴管理器 Encyclopedia;
    public Transform Prefabs, Pickers, Tray;
    public Data_卡槽 Shovel;
    public Dictionary<(int column, int row), Data_地图格子> Tiles = new Dictionary<(int, int), Data_地图格子>();
    public GameObject Pea, Sunflower, Zombie, Sun;

    public static float RowY(int row) => 3 - row;

    public static Level Build(int traySlots = 2)
    {
        Engine.NewScene();
        var level = new Level();
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        level.Prefabs = new GameObject("预制体集").transform;
        level.Prefabs.gameObject.SetActive(false);

        level.Game = new GameObject("游戏管理器").AddComponent<Mannger_游戏管理器>();
        level.Game.音效_水花.Add(Clip("水花"));
        level.Game.特效_水花 = Part<SpriteRenderer>("特效_水花", level.Prefabs).gameObject;

        var ui = level.UI = new GameObject("UI管理器").AddComponent<Mannger_UI管理器>();
        ui.资源_阳光 = 300;
        ui.UI_阳光框 = Part<Text>("阳光框", null);
        ui.UI_阳光框.transform.position = new Vector3(-5, 4, 0);
        ui.UI_选卡信息图像 = Part<Image>("选卡信息图像", null);
        ui.UI_选卡信息文字 = Part<Text>("选卡信息文字", null);
        ui.UI_失败面板 = new GameObject("失败面板");
        ui.UI_失败面板.SetActive(false);
        ui.卡槽图像_紫卡 = new Sprite { name = "紫卡" };
        ui.卡槽图像_绿卡 = new Sprite { name = "绿卡" };
        ui.音效_选取卡槽.Add(Clip("选取卡槽"));
        ui.音效_错误.Add(Clip("错误"));
        ui.音效_铲子.Add(Clip("铲子"));
        ui.音效_种植植物.Add(Clip("种植植物"));
        ui.音效_种植植物_水中.Add(Clip("种植植物_水中"));
        ui.沙盒数据_阵营 = 1;
        ui.沙盒数据_方向 = 1;
        ui.沙盒数据栏_生命值 = Part<InputField>("生命值", null);
        ui.沙盒数据栏_临界值 = Part<InputField>("临界值", null);
        ui.沙盒数据栏_防具值 = Part<InputField>("防具值", null);
        ui.沙盒数据栏_攻击力 = Part<InputField>("攻击力", null);
        ui.沙盒数据栏_移动速度 = Part<InputField>("移动速度", null);
        ui.沙盒数据栏_移动动画 = Part<InputField>("移动动画", null);
        ui.沙盒数据栏_攻击动画 = Part<InputField>("攻击动画", null);
        ui.沙盒数据栏_攻击范围 = Part<InputField>("攻击范围", null);
        ui.沙盒数据栏_尺寸 = Part<InputField>("尺寸", null);

        var encyclopedia = level.Encyclopedia = new GameObject("图鉴管理器").AddComponent<Mannger_图鉴管理器>();
        encyclopedia.UI_图鉴图像 = Part<Image>("图鉴图像", null);
        encyclopedia.UI_图鉴属性 = Part<Text>("图鉴属性", null);
        encyclopedia.UI_图鉴简介 = Part<Text>("图鉴简介", null);
        encyclopedia.UI_图鉴抗性 = Part<Text>("图鉴抗性", null);
        encyclopedia.UI_图鉴描述 = Part<Text>("图鉴描述", null);

        // Six thin row triggers at the feet of each row's units, a few tiles (one of them water in
        // a water zone) and the loss line left of the tiles.
        for (int row = 1; row <= 6; row++)
        {
            var trigger = Part<BoxCollider2D>("行" + row, null);
            trigger.gameObject.AddComponent<Data_行单位集主属性>().序号 = row;
            trigger.transform.position = new Vector3(0, RowY(row) - 0.3f, 0);
            trigger.size = new Vector2(30, 0.2f);
        }
        foreach (int row in new[] { 2, 3 })
            for (int column = 0; column <= 2; column++)
            {
                var image = Part<Image>("格子" + column + "_" + row, null);
                image.transform.position = new Vector3(column, RowY(row), 0);
                var tile = level.Tiles[(column, row)] = image.gameObject.AddComponent<Data_地图格子>();
                bool water = column == 2 && row == 3;
                tile.格子类型_地面可放置 = !water;
                tile.格子类型_水中可放置 = water;
            }
        var waterZone = Part<BoxCollider2D>("水路", null);
        waterZone.gameObject.tag = "水路";
        waterZone.gameObject.AddComponent<Data_水路判断>();
        waterZone.transform.position = new Vector3(2, RowY(3) - 0.25f, 0);
        waterZone.size = new Vector2(0.9f, 0.4f);
        var lossLine = Part<BoxCollider2D>("失败底线", null);
        lossLine.gameObject.AddComponent<Data_失败底线>();
        lossLine.transform.position = new Vector3(-1.5f, -0.5f, 0);
        lossLine.size = new Vector2(0.2f, 8);

        level.Pea = level.Unit("豌豆射手");
        level.Pea.GetComponent<Data_单位主属性>().种族_豌豆 = true;
        level.Sunflower = level.Unit("向日葵");
        level.Zombie = level.Unit("普通僵尸");
        level.Zombie.GetComponent<Data_单位主属性>().判断_阵营 = 2;
        level.Zombie.GetComponent<Data_单位主属性>().判断_移动型单位 = true;
        level.Sun = level.SunPrefab();

        level.Pickers = new GameObject("选卡框集").transform;
        level.Tray = new GameObject("卡牌框集").transform;
        level.Picker(level.Pea, 100, 5);
        level.Picker(level.Sunflower, 50, 5);
        for (int i = 0; i < traySlots; i++)
        {
            var slot = level.Card(level.Tray, null, 0, 0);
            slot.模式_被选卡框 = true;
            ui.UI_卡牌框集.Add(slot);
        }
        level.Shovel = level.Card(level.Tray, Part<SpriteRenderer>("Bt_铲子", level.Prefabs).gameObject, 0, 0);
        level.Shovel.模式_战斗框 = true;
        return level;
    }

    /// <summary>A unit prefab: a box at its feet, a body for trigger contacts and an armature with one mesh.</summary>
    public GameObject Unit(string tag, float health = 100)
    {
        var box = Part<BoxCollider2D>(tag, Prefabs);
        box.gameObject.tag = "单位";
        box.size = new Vector2(0.8f, 1);
        box.offset = new Vector2(0, 0.5f);
        box.gameObject.AddComponent<Rigidbody2D>();
        var armature = Part<UnityArmatureComponent>("Armature", box.transform);
        armature.gameObject.AddComponent<SortingGroup>();
        Part<MeshRenderer>("Mesh", armature.transform);
        var unit = box.gameObject.AddComponent<Data_单位主属性>();
        unit.标签 = tag;
        unit.Data_Arm = armature;
        unit.生命值_上限值 = unit.生命值_当前值 = health;
        unit.判断_阵营 = 1;
        unit.判断_占据格子 = true;
        unit.种植判断_普通 = true;
        return box.gameObject;
    }

    /// <summary>A card with its picture, frame, price, cooldown mask and selection marker.</summary>
    public Data_卡槽 Card(Transform parent, GameObject unit, int price, float cooldown)
    {
        var card = new GameObject("卡槽");
        card.transform.parent = parent;
        var parts = new[] { "图像", "图像框", "冷却遮罩", "选择显示" }.Select(n => Part<Image>(n, card.transform)).ToArray();
        var slot = card.AddComponent<Data_卡槽>();
        (slot.UI_图像, slot.UI_图像框, slot.UI_冷却遮罩, slot.UI_选择显示) = (parts[0], parts[1], parts[2], parts[3]);
        slot.UI_价格 = Part<Text>("价格", card.transform);
        slot.资源_单位 = unit;
        slot.资源_价格 = price;
        slot.资源_图像 = unit == null ? null : new Sprite { name = unit.name };
        slot.资源_信息文字 = unit == null ? null : unit.name + "的介绍";
        slot.冷却_上限值 = slot.冷却_当前值 = cooldown;
        slot.绿卡 = true;
        slot.种植_地面单位 = slot.种植_普通 = unit != null;
        return slot;
    }

    public Data_卡槽 Picker(GameObject unit, int price, float cooldown)
    {
        var picker = Card(Pickers, unit, price, cooldown);
        picker.模式_选卡框 = true;
        return picker;
    }

    GameObject SunPrefab()
    {
        var sun = Part<Data_阳光>("阳光", Prefabs);
        sun.光芒 = Part<SpriteRenderer>("光芒", sun.transform);
        sun.阳光内核 = Part<SpriteRenderer>("阳光内核", sun.transform);
        sun.阳光值 = 25;
        sun.尺寸 = 1;
        sun.音效_拾取.Add(Clip("拾取阳光"));
        return sun.gameObject;
    }

    /// <summary>The units that the tile's own probe finds, half a unit below it.</summary>
    public static List<Data_单位主属性> UnitsOn(Data_地图格子 tile) => Physics2D
        .OverlapPointAll(tile.transform.position + new Vector3(0, -0.5f, 0))
        .Select(c => c.GetComponent<Data_单位主属性>()).Where(u => u != null).ToList();

    /// <summary>Runs frames of 1/30 s for the given game time.</summary>
    public static void Run(float seconds)
    {
        for (int frame = 0; frame < (int)System.Math.Round(seconds * 30); frame++) Engine.RunFrame(1 / 30f);
    }

    public static T Part<T>(string name, Transform parent) where T : Component
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return gameObject.AddComponent<T>();
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };
}
