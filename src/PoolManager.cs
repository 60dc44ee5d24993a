/*
 * Lazily created singleton holding named ObjectPool instances in a string-keyed dictionary.
 * Shooters call CreatePool once with a key, then GetObject and ReturnObject with the same key and
 * component type. ReturnAll, ExpandPool and the counts reach the generic pool through reflection
 * because the dictionary stores it as object. Unknown keys log an error and return null, nothing
 * or 0.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    private static PoolManager _instance;

    // 单例实例
    public static PoolManager Instance
    {
        get
        {
            // It reuses a PoolManager already in the scene if one exists; otherwise it creates one
            // that survives scene loads.
            if (_instance == null)
            {
                _instance = FindObjectOfType<PoolManager>();
                if (_instance == null)
                {
                    GameObject poolManagerObj = new GameObject("PoolManager");
                    _instance = poolManagerObj.AddComponent<PoolManager>();
                    DontDestroyOnLoad(poolManagerObj);
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Values are ObjectPool&lt;T&gt; for differing T, so they are stored as object and cast back
    /// on each call.
    /// </summary>
    private Dictionary<string, object> _pools = new Dictionary<string, object>();

    // 创建新对象池
    public void CreatePool<T>(T prefab, int initialSize, string poolName = null, Transform parent = null) where T : MonoBehaviour
    {
        // Without a poolName, the prefab's object name becomes the key.
        string key = poolName ?? prefab.name;

        // A duplicate key keeps the first pool, even if the type or size passed here differs.
        if (_pools.ContainsKey(key))
        {
            Debug.LogWarning($"池 '{key}' 已存在");
            return;
        }

        ObjectPool<T> pool = new ObjectPool<T>(prefab, initialSize, parent);
        _pools.Add(key, pool);
    }

    // 从池中获取对象
    public T GetObject<T>(string poolName) where T : MonoBehaviour
    {
        if (!_pools.ContainsKey(poolName))
        {
            Debug.LogError($"池 '{poolName}' 不存在");
            return null;
        }

        // T must be the exact type given to CreatePool; otherwise the as-cast gives null.
        var pool = _pools[poolName] as ObjectPool<T>;
        return pool.GetObject();
    }

    // 将对象返回到池中
    public void ReturnObject<T>(string poolName, T obj) where T : MonoBehaviour
    {
        if (!_pools.ContainsKey(poolName))
        {
            Debug.LogError($"池 '{poolName}' 不存在");
            return;
        }

        var pool = _pools[poolName] as ObjectPool<T>;
        pool.ReturnObject(obj);
    }

    // 回收池中所有对象
    public void ReturnAll(string poolName)
    {
        if (!_pools.ContainsKey(poolName))
        {
            Debug.LogError($"池 '{poolName}' 不存在");
            return;
        }

        var pool = _pools[poolName];
        // GetMethod finds the public method on the closed generic type; a null result makes this
        // call do nothing.
        MethodInfo returnAllMethod = pool.GetType().GetMethod("ReturnAll");
        returnAllMethod?.Invoke(pool, null);
    }

    // 扩展池容量
    public void ExpandPool(string poolName, int amount)
    {
        if (!_pools.ContainsKey(poolName))
        {
            Debug.LogError($"池 '{poolName}' 不存在");
            return;
        }

        var pool = _pools[poolName];
        MethodInfo expandMethod = pool.GetType().GetMethod("ExpandPool");
        // amount is boxed into the argument array for the int parameter.
        expandMethod?.Invoke(pool, new object[] { amount });
    }

    // 获取活动对象数量
    public int GetActiveCount(string poolName)
    {
        if (!_pools.ContainsKey(poolName))
        {
            Debug.LogError($"池 '{poolName}' 不存在");
            return 0;
        }

        var pool = _pools[poolName];
        var countProperty = pool.GetType().GetProperty("ActiveCount");
        // GetValue returns a boxed int, which the cast unboxes.
        return countProperty != null ? (int)countProperty.GetValue(pool) : 0;
    }

    // 获取可用对象数量
    public int GetAvailableCount(string poolName)
    {
        if (!_pools.ContainsKey(poolName))
        {
            Debug.LogError($"池 '{poolName}' 不存在");
            return 0;
        }

        var pool = _pools[poolName];
        var countProperty = pool.GetType().GetProperty("AvailableCount");
        return countProperty != null ? (int)countProperty.GetValue(pool) : 0;
    }
}
