/// <summary>
/// Two values: Info is 0 and is the default, and Edit is 1.
/// </summary>
public enum BoxCastGroundCheckEnum
{
    Info,
    Edit,
}
