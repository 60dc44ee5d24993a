using UnityEngine;

/// <summary>
/// One-shot switch: it turns alwayMove on and then removes itself, which triggers OnDestroy.
/// </summary>
public class AlwaysMoveMode : MonoBehaviour
{
    private MoveMode moveMode;

    private void Start()
    {
        moveMode = GetComponent<MoveMode>();
        moveMode.alwayMove = true;
        // Destroying this component runs OnDestroy, which sets alwayMove back to false, so the
        // forced movement lasts only until the end of this frame.
        Destroy(gameObject.GetComponent<AlwaysMoveMode>());
    }

    private void OnDestroy()
    {
        moveMode.alwayMove = false;
    }
}
