/*
 * Parents itself to the main camera and tweens its local y to 0 or -3 over half a second,
 * depending on isUpDirection.
 */
using DG.Tweening;
using UnityEngine;

public class FoxFireBall : MonoBehaviour
{
    [SerializeField] private float moveSpeed = 0.25f;
    [SerializeField] private bool isUpDirection;
    [SerializeField]private Rigidbody2D rigidbody2D_;
    void Start()
    {
        rigidbody2D_ = GetComponent<Rigidbody2D>();
        transform.parent = Camera.main.transform;
        if (isUpDirection)
        {
            transform.DOLocalMoveY(0, 0.5f);
        }
        else
        {
            transform.DOLocalMoveY(-3, 0.5f);
        }
    }

    void Update()
    {
        // Velocity is overwritten each frame with moveSpeed to the right and zero vertical speed.
        rigidbody2D_.velocity = new Vector2(moveSpeed,0);
    }
}
