using UnityEngine;

/// <summary>
/// The one T of the scene: found there, or made on a new GameObject. A newly loaded scene gets its own.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				Object[] found = FindObjectsOfType(typeof(T));
				instance = found.Length > 0 ? (T)found[0] : new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
