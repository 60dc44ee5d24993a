/// <summary>
/// Two values: Normal is 0, so any unset field reads as Normal, and Shooter is 1.
/// </summary>
public enum CharacterClass
{
    Normal,
    Shooter
}
