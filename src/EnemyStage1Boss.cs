/*
 * Alternates between a cooldown and a volley: once attackCoolDownTime runs out it spawns laserBall
 * at its position five times, three seconds apart, then restarts a five-second cooldown.
 */
using UnityEngine;

public class EnemyStage1Boss : MonoBehaviour
{
    [SerializeField]private GameObject laserBall;
    [SerializeField] private BaseCharacterScript baseCharacterScript;
    [SerializeField] private float attackCoolDownTime = 5;
    [SerializeField] private int partIndex = 0;
    [SerializeField] private int laserBallCount;

    void Update()
    {
        if (partIndex == 0)
        {
            attackCoolDownTime -= Time.deltaTime;
            if (attackCoolDownTime < 0)
            {
                partIndex = 1;
                laserBallCount = 0;
                // 999 keeps the countdown from expiring during the volley, and Update ignores it
                // while partIndex is 1; the volley's end resets it to 5.
                attackCoolDownTime = 999f;
                ShotLaserBall();
            }
        }
    }

    void ShotLaserBall()
    {
        
        Instantiate(laserBall,transform.position,Quaternion.identity);
        laserBallCount += 1;  
        if (laserBallCount < 5)
        {
            // Invoke finds the method by name, so renaming ShotLaserBall stops the volley.
            Invoke("ShotLaserBall", 3f);
        }
        else
        {
            partIndex = 0;
            attackCoolDownTime = 5;
        }
    }
}
