/*
 * Moves the camera right to stay within offsetX of the target's x, never moves it left, and keeps
 * y and z.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField]private GameObject target;
    [SerializeField] private float offsetX;

    private void Update()
    {
        transform.position = new Vector3(Mathf.Max(transform.position.x, target.transform.position.x - offsetX),
            transform.position.y, transform.position.z);
    }
}
