/*
 * Loads the scene at build index 2 when the linked enemy's defeatEvent fires.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyStage1BossDefeatEvent : MonoBehaviour
{
    [SerializeField] private EnemyCharacterDefeat characterDefeat;
    void Start()
    {
        characterDefeat.defeatEvent += DefeatEvent;
    }
    

    void DefeatEvent()
    {
        SceneManager.LoadScene(2);
    }
}
