using UnityEngine;

/// <summary>
/// One live instance of T. Instance makes it on a new GameObject, kept across scene loads, when
/// none lives or the last one was destroyed; each singleton's Awake calls InitInstance.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	static T instance;

	public static T Instance{
		get{
			if(instance == null){
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				go.AddComponent<T>();
			}
			return instance;
		}
	}

	public void InitInstance(){
		if(instance == null){
			instance = this as T;
			AfterInitInstance();
		}
	}

	public virtual void AfterInitInstance(){
	}
}
