/*
 * Routes Unity's Awake, Start and Update into overridable BaseAwake, BaseStart and BaseUpdate,
 * which subclasses extend and chain with base calls.
 */
using UnityEngine;

public class BaseCharacterController : MonoBehaviour
{
    


    private void Awake()
    {
        BaseAwake();
    }

    private void Start()
    {
        BaseStart();
    }

    // Update is called once per frame
    void Update()
    {
        BaseUpdate();
    }

    protected virtual void BaseStart() { }
    protected virtual void BaseAwake() { }
    protected virtual void BaseUpdate() { }

}
