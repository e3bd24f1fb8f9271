using UnityEngine;

/// <summary>
/// The game's one T: the scene's own if it has one, else a new GameObject carrying a new T that is
/// kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (!instance)
			{
				instance = FindObjectOfType<T>();
			}
			if (!instance)
			{
				GameObject obj = new GameObject(typeof(T).Name);
				instance = obj.AddComponent<T>();
				DontDestroyOnLoad(obj);
			}
			return instance;
		}
	}
}
