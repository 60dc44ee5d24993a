/*
 * Runs a repeating countdown: below 5 it shows the charging attackFloatBall, and below 0 it swaps
 * in attackBall at that spot, detaches it from its parent, and resets the countdown to 10.
 */
using UnityEngine;

public class FloatEnemyAttack : MonoBehaviour
{
    [SerializeField]private float attackReadyTime = 5;
    [SerializeField] private GameObject attackFloatBall;
    [SerializeField] private GameObject attackBall;
    
    void Update()
    {
        attackReadyTime -= Time.deltaTime;
        if (attackReadyTime < 0)
        {
            attackFloatBall.SetActive(false);
            attackBall.transform.position = attackFloatBall.transform.position;
            attackBall.transform.parent = null;
            attackBall.SetActive(true);
            attackReadyTime = 10;
        }
        else if (attackReadyTime < 5)
        {
            attackBall.SetActive(false);
            attackFloatBall.SetActive(true);
        }
    }
}
