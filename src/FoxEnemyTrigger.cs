/*
 * On the first Player contact, disables its own box collider so it triggers once, parents the
 * enemy to the main camera and activates it.
 */
using DG.Tweening;
using UnityEngine;

public class FoxEnemyTrigger : MonoBehaviour
{
    [SerializeField] private GameObject enemy;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
                GetComponent<BoxCollider2D>().enabled = false;
                enemy.transform.parent = Camera.main.transform;
                enemy.SetActive(true);
        }
    }
}
