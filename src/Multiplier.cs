using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;

public class Multiplier : MonoBehaviour {

	// Use this for initialization

	public Currency currencyComponent;

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		// Rounds the multiplier to a whole number when it is shown.
		GetComponent<UnityEngine.UI.Text>().text = "X" + currencyComponent.currencyMultiplier.ToString("0");
	}

}
