/*
 * Attaches itself to the main camera on Awake and slides to local x 5 over one second, then every
 * attackSpeedTime seconds spawns one fireGameObjectU_ and one fireGameObjectD_ at its position.
 */
using DG.Tweening;
using UnityEngine;

public class FoxEnemyAttack : MonoBehaviour
{
    //发射物体
    [SerializeField]private GameObject fireGameObjectU_;
    [SerializeField]private GameObject fireGameObjectD_;
    
    //发射速度
    [SerializeField] private float attackSpeedTime = 5;
    
    //时间
    [SerializeField]private float currentTime;
    
    void Awake()
    {
        transform.parent = Camera.main.transform;
        transform.DOScaleZ(10,0);
        transform.DOLocalMoveX(5, 1).SetEase(Ease.OutCubic);
    }

    void Update()
    {
        currentTime += Time.deltaTime;

        if (currentTime > attackSpeedTime)
        {
            // Resetting to 0 drops any overshoot past attackSpeedTime, so each interval runs at
            // least that long.
            currentTime = 0;
            Instantiate(fireGameObjectU_, transform.position,Quaternion.identity);
            Instantiate(fireGameObjectD_, transform.position,Quaternion.identity);
        }
    }
}
