using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Steps that the tests share, on top of the example's level: cards picked into battle, units
/// spawned as the game spawns them, and the messages that units receive.
/// </summary>
static class Scene
{
    /// <summary>Picks a card for each unit (price 100, ready) into the tray and starts the battle.</summary>
    public static Data_卡槽[] Battle(Level level, params GameObject[] units)
    {
        foreach (var unit in units) level.Picker(unit, 100, 5).点击();
        level.UI.开始战斗();
        return level.UI.UI_卡牌框集.ToArray();
    }

    public static Data_单位主属性 Spawn(GameObject prefab, float x, float y) =>
        Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity).GetComponent<Data_单位主属性>();

    /// <summary>Spawns the unit where a plant on the tile stands.</summary>
    public static Data_单位主属性 On(Data_地图格子 tile, GameObject prefab) =>
        Spawn(prefab, tile.transform.position.x, tile.transform.position.y - 0.5f);

    public static void Hit(Data_单位主属性 unit, float damage, int kind, int element, int delivery, GameObject source, bool bypass = false) =>
        unit.SendMessage("事件响应_伤害", new object[] { damage, kind, element, delivery, bypass, source });

    public static void Status(Data_单位主属性 unit, string name, float seconds) =>
        unit.SendMessage("事件响应_状态", new object[] { name, seconds });

    public static List<string> Sounds => Engine.SoundsPlayed.Select(c => c.name).ToList();
}
