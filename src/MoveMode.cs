/*
 * While any key is held or alwayMove is set, drives the body right at speed 16, keeps vertical
 * speed, sets isMove and turns audioSource up to 1. Otherwise it turns the audio down to 0 and
 * clears isMove, leaving velocity as it is.
 */
using UnityEngine;
using UnityEngine.Events;

public class MoveMode : MonoBehaviour
{
    private Rigidbody2D _rigidbody2D;
    public bool alwayMove;
    public AudioSource audioSource;
    public bool isMove;
    // Start is called before the first frame update
    void Start()
    {
        _rigidbody2D = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.anyKey || alwayMove)
        {
            _rigidbody2D.velocity = new Vector2(16, _rigidbody2D.velocity.y);
            if (audioSource != null)
            {
                audioSource.volume = 1;
            }

            isMove = true;
        }
        else
        {
            if (audioSource != null)
            {
                audioSource.volume = 0;
            }

            isMove = false;
        }
    }
}
