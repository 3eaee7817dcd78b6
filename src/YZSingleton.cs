/*
 * Lazily creates a shared T on the first getInstance call, holding a lock so that concurrent first
 * calls build it only once.
 */
using UnityEngine;

public class YZSingleton<T> where T : new ()
{
    private static T _instance;
    private static object _lock = new object();

   public static T getInstance()
    {
        // 创建锁.
        lock (_lock)
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            
            return _instance;
        }
    }
}
