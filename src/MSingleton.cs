/*
 * Keeps the first component of type T to run Awake as the shared static Instance.
 */
using UnityEngine;

public class MSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get { return instance; }
        set { instance = value; }
    }

    public virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
        else
        {
            Debug.LogError("MSingleton: Cant create another instance " + gameObject.name);
            // Destroys the whole GameObject, not just this component, so duplicates vanish.
            Destroy(gameObject);
        }
    }
}
