/// <summary>
/// How a unit meets the others: the default (ground), low, ground-hugging, low-flying, flying or no
/// collision at all.
/// </summary>
public enum 单位_碰撞类型
{
    普通,
    低矮,
    伏地,
    低空,
    飞行,
    无
}
