/*
 * Gives each subclass T a scene instance that is found on first access and initialized once, and
 * logs an error when another copy wakes.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviourWithInit where T : MonoBehaviourWithInit
{
    static private T _instance;
    static public T Instance
    {
        get {
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));
                if (_instance == null)
                {
                    Debug.LogError("" + typeof(T) + " is nothing");
                }
                else
                {
                    _instance.InitIfNeeded();
                }
            }
                return _instance;
        }  
    }
    protected override sealed void Awake()
    {
        // Reading Instance here runs the lookup. Any copy other than the one found only gets an
        // error logged and is not destroyed.
        if(this == Instance)
        {
            return;
        }
        Debug.LogError("" + typeof(T) + " is duplicated");
    }
}
