/*
 * Generic pool of inactive MonoBehaviour clones. The constructor pre-creates initialSize disabled
 * copies in a queue. GetObject dequeues one, creating a new one if the queue is empty, then tracks
 * it as active and enables it; ReturnObject disables it and queues it again. Only objects in the
 * active list can be returned, so a second return or a foreign object only logs a warning.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool<T> where T : MonoBehaviour
{
    private T _prefab;
    private Transform _parent;
    private Queue<T> _pool = new Queue<T>();
    private List<T> _activeObjects = new List<T>();

    public ObjectPool(T prefab, int initialSize, Transform parent = null)
    {
        _prefab = prefab;
        _parent = parent;

        // 初始化池
        for (int i = 0; i < initialSize; i++)
        {
            CreateNewObject();
        }
    }

    // 从池中获取一个对象
    public T GetObject()
    {
        if (_pool.Count == 0)
        {
            // The pool grows on demand and never shrinks; with initialSize 20, the 21st
            // simultaneous request adds one instance.
            CreateNewObject();
        }

        T obj = _pool.Dequeue();
        _activeObjects.Add(obj);
        obj.gameObject.SetActive(true);
        return obj;
    }

    // 将对象返回到池中
    public void ReturnObject(T obj)
    {
        if (!_activeObjects.Contains(obj))
        {
            Debug.LogWarning("尝试回收不属于此池的对象: " + obj.name);
            return;
        }

        // Deactivating first runs the object's OnDisable before it is queued again.
        obj.gameObject.SetActive(false);
        _activeObjects.Remove(obj);
        _pool.Enqueue(obj);
    }

    // 回收池中所有活动对象
    public void ReturnAll()
    {
        // Each pass removes index 0 through ReturnObject, so the loop ends when the list is empty.
        while (_activeObjects.Count > 0)
        {
            ReturnObject(_activeObjects[0]);
        }
    }

    // 扩展池容量
    public void ExpandPool(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            CreateNewObject();
        }
    }

    // 获取当前活动对象数量
    public int ActiveCount => _activeObjects.Count;

    // 获取池中可用对象数量
    public int AvailableCount => _pool.Count;

    // 创建新对象并加入池
    private void CreateNewObject()
    {
        T newObj = Object.Instantiate(_prefab, _parent);
        // New copies start inactive and only wake up when GetObject hands them out.
        newObj.gameObject.SetActive(false);
        _pool.Enqueue(newObj);
    }
}
