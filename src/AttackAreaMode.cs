/// <summary>
/// Three values, Player, Enemy and All, numbered 0 to 2 in order.
/// </summary>
public enum AttackAreaMode
{
    Player,
    Enemy,
    All
}
