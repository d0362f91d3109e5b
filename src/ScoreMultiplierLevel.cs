/*
 * One level: the XP needed to reach it and the score rate per second it sets.
 */
using UnityEngine;

[System.Serializable]
public class ScoreMultiplierLevel {

	public int xpNeeded=100;
	public double multiplier=2;

}
