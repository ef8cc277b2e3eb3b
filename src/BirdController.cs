/*
 * Keeps a fixed pool of maxCount birds created at Start. While running, it launches the first
 * available bird after each random wait between minPeriod and maxPeriod, and skips the tick if
 * none is free. AllBirdFlyToBorder stops spawning and sends every busy bird off screen.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class BirdController : MonoBehaviour {
    public static BirdController instance;

    [SerializeField] GameObject birdPref;
    [SerializeField] int maxCount = 2;

    [Space(10)]
    [SerializeField] float minPeriod = 1;
    [SerializeField] public float maxPeriod = 5;

    List<Bird> birds = new List<Bird>();

    private void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this; 
    }

    // Use this for initialization
    void Start () {
        GenerateBirds();
	}
	
	void GenerateBirds()
    {
        for (int i = 0; i < maxCount; i++)
        {
            var newBird = Instantiate(birdPref, transform).GetComponent<Bird>();
            birds.Add(newBird);
        }
    }

    public void StartWork()
    {
        // Stopping first keeps a repeated StartWork from running two generators at once.
        StopWork();
        StartCoroutine("BirdGenerator_Proc");
    }

    public void StopWork()
    {
        StopCoroutine("BirdGenerator_Proc");
    }

    IEnumerator BirdGenerator_Proc()
    {
        while (true)
        {
            var time = Random.Range(minPeriod, maxPeriod);
            yield return new WaitForSeconds(time);

            foreach (Bird bird in birds)
            {
                if (bird.IsAvailable)
                {
                    bird.Fly();
                    break;
                }
            }

        }
    }

    public void AllBirdFlyToBorder()
    {
        StopWork();
        foreach (Bird bird in birds)
        {
            if (bird.IsAvailable == false)
            {
                // Cancels crossing, homing or seated waiting so FlyToBorder takes over. A seated
                // bird still removes its influence inside FlyToBorderAsync.
                bird.StopAllCoroutines();
                bird.FlyToBorder(true);
            }
        }
    }
}
