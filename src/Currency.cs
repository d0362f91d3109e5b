/*
 * Adds currency every frame at the per-second rate times the multiplier. XP is spent through
 * ordered levels, each setting a new multiplier, and the XP bar is updated as it goes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random=UnityEngine.Random;

public class Currency : MonoBehaviour {

	public double currency=0;
	public int xp=0;
	public double currencyPerSecond=10;
	public double currencyMultiplier=1;

	public Score scoreComponent;

	public Image xpbar;

	public List<CurrencyMultiplierLevel> multiplierLevels;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
        // Scaling by frame time makes the gain per second, so at rate 10 and multiplier 2 one
        // second adds 20.
        currency += (currencyMultiplier*currencyPerSecond * Time.deltaTime);
		
		// Shows the integer currency, then the XP on a second line.
		GetComponent<Text>().text = (int) currency + "\nX" + xp;
	}

	public void AddXP(int xp){
		this.xp += xp;
		if(multiplierLevels.Count>0){
			xpbar.fillAmount = (float) this.xp/multiplierLevels[0].xpNeeded;
		}else{
			xpbar.fillAmount = 1f;
		}
		// Levels are used front to back and leftover XP carries over: 250 XP against two levels of
		// 100 reaches both and leaves 50. The bar then shows progress toward the next level, or
		// stays full when none remain.
		while(multiplierLevels.Count>0){
			CurrencyMultiplierLevel level=multiplierLevels[0];
			if(this.xp>=level.xpNeeded){
				this.xp-=level.xpNeeded;
				currencyMultiplier = level.multiplier;
				multiplierLevels.RemoveAt(0);
				if(multiplierLevels.Count>0){
					xpbar.fillAmount = (float) this.xp/multiplierLevels[0].xpNeeded;
				}else{
					xpbar.fillAmount = 1f;
				}
			}else{
				break;
			}
		}
	}

}
