/// <summary>
/// Four values numbered 0 to 3, with Base as the default zero value.
/// </summary>
public enum CharacterEnum
{
    Base,
    Combat,
    Status,
    AdjustValue
}
