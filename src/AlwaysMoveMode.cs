using UnityEngine;

/// <summary>
/// Keeps alwayMove on while this component is on the object; removing it runs OnDestroy, which
/// turns alwayMove off.
/// </summary>
public class AlwaysMoveMode : MonoBehaviour
{
    private MoveMode moveMode;

    private void Start()
    {
        moveMode = GetComponent<MoveMode>();
        moveMode.alwayMove = true;
    }

    private void OnDestroy()
    {
        moveMode.alwayMove = false;
    }
}
