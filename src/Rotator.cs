using UnityEngine;
using Random=UnityEngine.Random;

public class Rotator : MonoBehaviour {

	// Use this for initialization
	public float rotationSpeed=180;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates by rotationSpeed degrees per second around Z, independent of frame rate.
		this.transform.Rotate(0,0,Time.deltaTime*rotationSpeed);
	}

}
