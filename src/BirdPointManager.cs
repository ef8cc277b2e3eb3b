/*
 * Tracks the seat points birds can land on and which of them are free. A bird reserves a random
 * free point, and that point leaves the free list until it is handed back. Restarting is disabled
 * while any point is reserved and enabled again once every point is free. Each point carries the
 * acceleration it adds to the swing and a clockwise value for the landing impulse.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BirdPoint
{
    public Transform point;
    [Range(-0.5f, 2)]
    public float influence;

    public int clockwise = -1;
}

public class BirdPointManager : MonoBehaviour {

    public static BirdPointManager instance;
    public BirdPoint[] points;

    public List<BirdPoint> freePoints = new List<BirdPoint>();


    void Awake()
    {
        CreateSingleton();
    }

    public void CreateSingleton()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () {
        Reset();
	}
	
	public Transform GetFreePoint()
    {
        if (freePoints.Count == 0)
            return null;

        GameManager.SetAvailableRestart(false);
        int index = Random.Range(0, freePoints.Count);
        var point = freePoints[index].point;
        // Removes the chosen entry, so the same point cannot be given to two birds at once.
        freePoints.Remove(freePoints[index]);

        return point;
    }

    public float GetBirdInfluence(Transform _point)
    {
        return Find(_point).influence;
    }

    public int GetPointClockwise(Transform _point)
    {
        return Find(_point).clockwise;
    }



    public void SetFreePoint(Transform _point)
    {
        freePoints.Add(Find(_point));
        
            // Restart is allowed again only when the free list is as long as the full point array.
            if (freePoints.Count == points.Length)
                GameManager.SetAvailableRestart(true);
        
}

    /// <summary>
    /// Linear search by transform identity; an unknown transform is logged and gives null.
    /// </summary>
    BirdPoint Find(Transform _point)
    {
        foreach (BirdPoint p in points)
        {
            if (p.point == _point)
                return p;
        }

        Debug.LogError("Точка в списке не найдена.");
        return null;
    }

    /// <summary>
    /// Swaps in new transforms by index while keeping each point's influence and clockwise
    /// settings; a length mismatch changes nothing.
    /// </summary>
    public void SetPoints(Transform[] _points)
    {
        if(_points.Length != points.Length)
        {
            Debug.LogError("Length is different.");
            return;
        }

        for (int i = 0; i < points.Length; i++)
        {
            points[i].point = _points[i];
        }
    }

    /// <summary>
    /// Marks every point free without touching the restart flag.
    /// </summary>
    public void Reset()
    {
        freePoints.Clear();
        foreach (BirdPoint p in points)
        {
            freePoints.Add(p);
        }
    }

}
