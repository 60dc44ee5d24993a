/// <summary>
/// VerticallyUpward through VerticallyDownward run 0 to 4, then three horizontal variants fill 5 to
/// 7.
/// </summary>
public enum GunDirection
{
    VerticallyUpward,
    SlantingUpward,
    Horizontal,
    SlantingDownward,
    VerticallyDownward,
    IdleHorizontal,
    DuckHorizontal,
    DuckIdleHorizontal
}
