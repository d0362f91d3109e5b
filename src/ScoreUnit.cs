using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;

public class ScoreUnit : MonoBehaviour {

	// Use this for initialization

	public Score scoreComponent;

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		// Polls the unit name every frame from the referenced Score.
		GetComponent<Text>().text = scoreComponent.GetUnit();
	}

}
