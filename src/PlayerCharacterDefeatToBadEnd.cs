/*
 * When the player's defeatEvent fires, waits four seconds and then loads the scene at build index
 * 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerCharacterDefeatToBadEnd : MonoBehaviour
{
    [SerializeField] private PlayerCharacterDefeat playerCharacterDefeat;

    void Start()
    {
        playerCharacterDefeat.defeatEvent += DefeatFunction;
    }


    void DefeatFunction()
    {
        Invoke("DefeatScene", 4f);
    }

    void DefeatScene()
    {
        SceneManager.LoadScene(1);
    }
}
