/*
 * One level: the XP needed to reach it and the currency multiplier it sets.
 */
using UnityEngine;

[System.Serializable]
public class CurrencyMultiplierLevel {

	public int xpNeeded=100;
	public double multiplier=2;

}
