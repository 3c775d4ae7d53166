// Working replacement for SimplePool: Preload makes inactive copies of a prefab (Object.Instantiate)
// and keeps them for reuse, topping the pool up to the number asked for.
using System.Collections.Generic;
using UnityEngine;

public static class SimplePool
{
    static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    public static void Preload(GameObject prefab, int qty)
    {
        if (prefab == null) return;
        List<GameObject> pool;
        if (!pools.TryGetValue(prefab, out pool))
        {
            pool = new List<GameObject>();
            pools[prefab] = pool;
        }
        pool.RemoveAll(o => o == null);
        while (pool.Count < qty)
        {
            GameObject copy = Object.Instantiate(prefab);
            copy.SetActive(false);
            pool.Add(copy);
        }
    }

    internal static void Reset()
    {
        pools.Clear();
    }
}
