using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pools of inactive instances, one per prefab. The pools live on an object of the scene, so a level
/// load starts them afresh.
/// </summary>
public class ObjectPool : MonoBehaviour {

	static ObjectPool _instance;
	Dictionary<GameObject, List<GameObject>> pooled = new Dictionary<GameObject, List<GameObject>>();
	Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();

	static ObjectPool instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new GameObject("ObjectPool").AddComponent<ObjectPool>();
			}
			return _instance;
		}
	}

	public static void CreatePool(GameObject prefab)
	{
		if(prefab != null && !instance.pooled.ContainsKey(prefab))
		{
			instance.pooled.Add(prefab, new List<GameObject>());
		}
	}

	/// <summary>
	/// Reuses an inactive instance, placed before it is activated so OnEnable sees where it is, or
	/// instantiates a new one.
	/// </summary>
	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		List<GameObject> list;
		if(!instance.pooled.TryGetValue(prefab, out list))
		{
			return Instantiate(prefab, position, rotation);
		}
		GameObject obj = null;
		while(obj == null && list.Count > 0)
		{
			obj = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
		}
		if(obj != null)
		{
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.SetActive(true);
		}else
		{
			obj = Instantiate(prefab, position, rotation);
		}
		instance.spawned[obj] = prefab;
		return obj;
	}

	/// <summary>
	/// Deactivates a pooled instance and takes it off its parent; an object from no pool is destroyed.
	/// </summary>
	public static void Recycle(GameObject obj)
	{
		GameObject prefab;
		if(instance.spawned.TryGetValue(obj, out prefab))
		{
			instance.spawned.Remove(obj);
			instance.pooled[prefab].Add(obj);
			obj.transform.parent = null;
			obj.SetActive(false);
		}else
		{
			Destroy(obj);
		}
	}
}

public static class ObjectPoolExtensions {

	public static void CreatePool(this GameObject prefab)
	{
		ObjectPool.CreatePool(prefab);
	}

	public static GameObject Spawn(this GameObject prefab)
	{
		return ObjectPool.Spawn(prefab, Vector3.zero, Quaternion.identity);
	}

	public static GameObject Spawn(this GameObject prefab, Vector3 position)
	{
		return ObjectPool.Spawn(prefab, position, Quaternion.identity);
	}

	public static GameObject Spawn(this GameObject prefab, Vector3 position, Quaternion rotation)
	{
		return ObjectPool.Spawn(prefab, position, rotation);
	}

	public static void Recycle(this GameObject obj)
	{
		ObjectPool.Recycle(obj);
	}
}
