/*
 * Has empty Start and Update methods, so it currently does nothing at runtime.
 */
using UnityEngine;

public class LanguageManager : MonoBehaviour {

    void Start () {
		

	}
	
	void Update () {
		
	}
}
