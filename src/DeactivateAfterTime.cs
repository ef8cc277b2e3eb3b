/*
 * After lifeDuration seconds from Start, destroys its GameObject or just deactivates it, as the
 * destroy flag chooses.
 */
using UnityEngine;

public class DeactivateAfterTime : MonoBehaviour {

    public float lifeDuration;
    public bool destroy;
    // Use this for initialization
    void Start () {
        Invoke("Deactivate", lifeDuration);
	}
	
	void Deactivate()
    {
        if (destroy)
            Destroy(gameObject);
        else
            gameObject.SetActive(false);
    }
}
