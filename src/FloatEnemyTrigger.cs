/*
 * On the first Player contact, disables its own box collider so it fires once, tweens the enemy's
 * local y to 1 over a second, parents the enemy to the main camera and activates it.
 */
using DG.Tweening;
using UnityEngine;

public class FloatEnemyTrigger : MonoBehaviour
{
    [SerializeField]private GameObject enemy;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GetComponent<BoxCollider2D>().enabled = false;
            enemy.transform.DOLocalMoveY(1,1).SetEase(Ease.OutCubic);
            enemy.transform.parent = Camera.main.transform;
            enemy.SetActive(true);
        }
    }
}
