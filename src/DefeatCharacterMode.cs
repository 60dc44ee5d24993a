/// <summary>
/// Same three names as AttackAreaMode, but a separate type, so neither converts implicitly to the
/// other.
/// </summary>
public enum DefeatCharacterMode
{
    Player,
    Enemy,
    All
}
