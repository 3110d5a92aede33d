using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the level as a player would, through the game's own classes, and prints after each step
/// what the game's state then shows.
/// </summary>
public static class Program
{
    static Level level;

    public static void Main()
    {
        level = Level.Build();
        Engine.RunFrame(1 / 30f);
        Data_卡槽 peaPicker = level.Pickers.GetChild(0).GetComponent<Data_卡槽>();
        Data_卡槽 sunflowerPicker = level.Pickers.GetChild(1).GetComponent<Data_卡槽>();
        peaPicker.点击();
        sunflowerPicker.点击();
        Say("pick two cards", "tray " + string.Join(", ", level.UI.UI_卡牌框集.Select(s => s.资源_单位.name)));

        level.UI.开始战斗();
        Data_卡槽 peaCard = level.UI.UI_卡牌框集[0];
        Say("start the battle", "battle cards " + level.UI.UI_卡牌框集.Count(s => s.模式_战斗框) + ", pea price " + peaCard.资源_初始价格);

        peaCard.点击();
        Say("select the pea card", "selected " + Selected());

        Data_地图格子 tile = level.Tiles[(1, 2)];
        tile.点击();
        Level.Run(0.1f);
        Say("plant on tile (1, 2)", "sun " + level.UI.资源_阳光 + ", selected " + Selected()
            + ", cooldown " + peaCard.冷却_当前值.ToString("0.0") + "/" + peaCard.冷却_上限值 + ", units on the tile: " + Units(tile));

        Level.Run(5);
        Say("wait for the cooldown", "cooldown " + peaCard.冷却_当前值.ToString("0.0") + "/" + peaCard.冷却_上限值);

        peaCard.点击();
        tile.点击();
        Level.Run(0.1f);
        Say("plant on the same tile", "sun " + level.UI.资源_阳光 + ", selected " + Selected() + ", units on the tile: " + Units(tile));
        peaCard.点击();

        var sun = UnityEngine.Object.Instantiate(level.Sun, new Vector3(0, 3, 0), Quaternion.identity).GetComponent<Data_阳光>();
        sun.从天而降 = true;
        sun.Y落点 = 0;
        Level.Run(1);
        sun.拾取阳光();
        Level.Run(3);
        Say("click a falling sun", "sun " + level.UI.资源_阳光 + " (counter shows " + level.UI.UI_阳光框.text + "), sun pickup " + (sun == null ? "gone" : "still there"));

        level.Shovel.点击();
        Input.mousePosition = tile.transform.position;
        tile.点击();
        Data_单位主属性 dug = Level.UnitsOn(tile).FirstOrDefault();
        Say("dig with the shovel", "selected " + Selected() + ", the pea: 铲除 " + dug?.铲除 + ", health " + dug?.生命值_当前值);

        UnityEngine.Object.Instantiate(level.Zombie, new Vector3(-1.5f, Level.RowY(2) - 0.8f, 0), Quaternion.identity);
        Level.Run(0.1f);
        Say("a zombie reaches the loss line", "game over " + level.UI.游戏结束 + ", game speed " + level.Game.游戏属性_游戏速度
            + ", loss panel " + (level.UI.UI_失败面板.activeSelf ? "shown" : "hidden"));
        Say("sounds played", string.Join(", ", Engine.SoundsPlayed.Select(c => c.name)) + "; errors logged " + Engine.ErrorsLogged.Count);
    }

    static string Selected() => level.UI.全局_当前选择卡槽 == null ? "none" : level.UI.全局_当前选择卡槽.资源_单位.name;

    static string Units(Data_地图格子 tile)
    {
        var units = Level.UnitsOn(tile);
        return units.Count == 0 ? "none" : string.Join(", ", units.Select(u => u.标签 + " in row " + u.判断_行));
    }

    static void Say(string step, string state) => Console.WriteLine(step + ": " + state);
}
