/*
 * Runs a subclass's Init hook at most once per instance, the first time InitIfNeeded is called.
 */
using UnityEngine;

public class MonoBehaviourWithInit : MonoBehaviour
{
    bool _isInitialized = false;
    public void InitIfNeeded()
    {
        if (_isInitialized)
        {
            return;
        }
        Init();
        _isInitialized = true;
    }
    protected virtual void Init()
    {

    }

    protected virtual void Awake()
    {

    }
}
