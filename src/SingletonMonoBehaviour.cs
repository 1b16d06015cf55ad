/*
 * Generic base that gives each MonoBehaviour subclass T one shared instance, which Instance finds
 * lazily in the scene or CheckInstance claims during Awake.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T> {
    protected static T instance;

    public static T Instance {
        get {
            if (instance == null) {
                instance = (T)FindObjectOfType (typeof(T));

                if (instance == null) {
                    Debug.LogWarning(typeof(T) + "is nothing");
                }
            }

            return instance;
        }
    }

    protected void Awake () {
        CheckInstance();
    }

    protected bool CheckInstance () {
        if (instance == null) {
            instance = (T)this;
            return true;
        } else if (Instance == this) {
            return true;
        }
        // A later duplicate removes only this component and leaves its GameObject in place.
        Destroy (this);
        return false;
    }

    protected virtual void Initialize()
    {

    }
}
