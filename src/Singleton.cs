using UnityEngine;

/// <summary>
/// Base class for scene-wide managers. Instance finds an existing component, or else creates a
/// GameObject named after T.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject obj = new GameObject(typeof(T).Name);
                    instance = obj.AddComponent<T>();
                }
            }

            return instance;
        }
    }

    public virtual void Awake()
    {
        // The first instance to wake survives scene loads, also when Instance already found it
        // before its Awake. Any later duplicate destroys its whole GameObject.
        if (instance == null || instance == this)
        {
            instance = this as T;
            DontDestroyOnLoad(this.gameObject);
        }
        else
            Destroy(this.gameObject);
    }
}
