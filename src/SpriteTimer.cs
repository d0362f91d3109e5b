/*
 * Pairs a sprite with the score that TimedSpriteChange must exceed before showing it.
 */
using UnityEngine;

[System.Serializable]
public class SpriteTimer
{
	public Sprite sprite;
	public int time_to_change;
	
}
