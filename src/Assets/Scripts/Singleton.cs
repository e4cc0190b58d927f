/*
 * Gives one shared instance of component type T, found in the scene or created on a new GameObject
 * that survives scene loads. Each T has its own static fields.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static object _lock = new object();
    private static bool isAppQuit;
    private static T _instance;
    public static T Instance
    {
        get
        {
            // Once any T component has been destroyed, Instance returns null from then on.
            if (isAppQuit == true)
            {
                return null;
            }
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = (T)FindObjectOfType(typeof(T));
                    // With more than one T in the scene, the first one found is kept and no new
                    // object is created.
                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        return _instance;
                    }
                    if (_instance == null)
                    {
                        GameObject singletonObject = new GameObject();
                        _instance = singletonObject.AddComponent<T>();
                        singletonObject.name = "(singleton) " + typeof(T).ToString();
                        DontDestroyOnLoad(singletonObject);
                    }
                    return _instance;
                }
                return _instance;
            }
        }
    }
    public void OnDestroy()
    {
        isAppQuit = true;
    }
}
