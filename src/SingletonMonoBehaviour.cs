/*
 * Gives each subclass type T one scene-wide instance. The first read of Instance finds the object
 * with FindObjectOfType and runs its Init once through InitIfNeeded, logging an error and
 * returning null when none exists; Awake logs any extra copy.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T>  : MonoBehaviourWithInit  where T :MonoBehaviourWithInit
{
    //自分自身
    static T _instance;

    //インスタンスを返す
    static public T Instance
    {
        get {
            if (_instance == null) {
                //あるなら参照
                _instance = (T)FindObjectOfType (typeof(T));
                //ないならエラー出力して終了
                if (_instance == null) {
                    Debug.LogError (typeof(T) + " is nothing");
                } else {
                    _instance.InitIfNeeded ();
                }
            }
            return _instance;
        }
    }

    protected sealed override void Awake()
    {
        if(this == Instance)
            return;

        //被ってるからエラー
        Debug.LogError(typeof(T) + " is duplicated");
    }
}
