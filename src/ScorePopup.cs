/*
 * Keeps a fixed pool of poolCount inactive popup instances under this object, created in Start.
 * GetAvailable returns the first inactive one, or null when all are active.
 */
using UnityEngine;

public class ScorePopup : MonoBehaviour
{
    public static ScorePopup instance;

    public GameObject pref;

    private GameObject[] pool;
    public int poolCount = 6;

    private void Awake()
    {
        CreateSingleton();
    }

    private void CreateSingleton()
    {
        instance = this;
    }

    private void Start()
    {
        CreatePool();
    }

    private void CreatePool()
    {
        pool = new GameObject[poolCount];

        for (int i = 0; i < poolCount; i++)
        {
            pool[i] = Instantiate(pref, transform);
            pool[i].SetActive(false);
        }
    }


    public static GameObject GetAvailable()
    {
        // Scans a copy of the pool array and needs the pool to exist, so it is usable only after
        // Start has run.
        GameObject[] copy = new GameObject[instance.poolCount];
        instance.pool.CopyTo(copy, 0);

        for (int i = 0; i < instance.poolCount; i++)
        {
            if (!copy[i].activeInHierarchy)
            {
                return copy[i];
            }
        }

        return null;
    }
}
