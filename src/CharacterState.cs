/// <summary>
/// Eight states numbered 0 to 7: Idle is the zero default and Dead is 7.
/// </summary>
public enum CharacterState
{
    Idle,
    Move,
    Duck,
    DuckMove,
    Jump,
    JumpUp,
    JumpDown,
    Dead
}
