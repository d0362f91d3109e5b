/*
 * Grows a score from a per-second rate and shows only the leading count in the largest time unit
 * the score exceeds, while GetUnit names that unit. GetScore steps through the units from largest
 * to smallest, and AddPart takes whole units off a remainder at each step. AddXP spends XP through
 * ordered levels, and each level reached replaces the rate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	// Use this for initialization

	public double score=0;

	public double score_per_second=1;

	private string unit;

	public int xp=0;

	public List<ScoreMultiplierLevel> multiplierLevels;

	public Image xpbar;

	private const double seconds_in_a_minute=60;
	private const double seconds_in_an_hour=3600;
	private const double seconds_in_a_day=86400;
	private const double seconds_in_a_week=604800;
	private const double seconds_in_a_month=2592000;
	/// <summary>
	/// With these values a year is 30,780,000 seconds, or 356.25 days; a century and a millennium
	/// are 100 and 1000 of these years.
	/// </summary>
	private const double seconds_in_a_year=30780000;
	private const double seconds_in_a_century=3078000000;
	private const double seconds_in_a_millennia=30780000000;
	private const double seconds_in_a_epoch=3078000000000000;
	void Start () {

	}

	// Update is called once per frame
	void Update () {
        score += score_per_second * Time.deltaTime;
		GetComponent<UnityEngine.UI.Text>().text = GetScore().ToString();
	}

	/// <summary>
	/// Checks units from largest down and returns the first one the score strictly exceeds, so a
	/// score of exactly 60 still gives SECONDS.
	/// </summary>
	public string GetUnit(){
		double left_over=score;
		

		if(left_over>seconds_in_a_epoch){ return "EPOCHS";}
		if(left_over>seconds_in_a_millennia){ return "MILLENIA";}
		if(left_over>seconds_in_a_century){ return "CENTURIES";}
		if(left_over>seconds_in_a_year){ return "YEARS";}
		if(left_over>seconds_in_a_month){ return "MONTHS";}
		if(left_over>seconds_in_a_week){ return "WEEKS";}
		if(left_over>seconds_in_a_day){ return "DAYS";}
		if(left_over>seconds_in_an_hour){ return "HOURS";}
		if(left_over>seconds_in_a_minute){ return "MINUTES";}
		
		return "SECONDS";
	}

	/// <summary>
	/// For a score of 3700, the hour and minute units are exceeded, so the parts are 1, 1 and 40
	/// and the method returns 1.
	/// </summary>
	public int GetScore(){
		double left_over=score;
		
		List<int> parts=new List<int>();
		AddPart(ref left_over, seconds_in_a_epoch, parts);
		AddPart(ref left_over, seconds_in_a_millennia, parts);
		AddPart(ref left_over, seconds_in_a_century, parts);
		AddPart(ref left_over, seconds_in_a_year, parts);
		AddPart(ref left_over, seconds_in_a_month, parts);
		AddPart(ref left_over, seconds_in_a_week, parts);
		AddPart(ref left_over, seconds_in_a_day, parts);
		AddPart(ref left_over, seconds_in_an_hour, parts);
		AddPart(ref left_over, seconds_in_a_minute, parts);
		// Adds the seconds part last, which keeps parts non-empty.
		AddPart(ref left_over, 1, parts);

		return parts[0];
	}

	private double AddPart(ref double left_over, double num_of_seconds, List<int> parts){
		// Compares the total score, not the remainder, so a unit is added once it is exceeded even
		// if its part is 0. Up to 1 second, only the 1-second step adds a part.
		if(score>num_of_seconds || (score<=1 && num_of_seconds<1.1)){
			// The int cast truncates, so a part counts whole units only: 100 left over against 60
			// gives 1 and leaves 40.
			int part=(int)(left_over/num_of_seconds);
			left_over-=(part*num_of_seconds);
			parts.Add(part);
		}
		return left_over;
	
	}

	public void AddXP(int xp){
		this.xp += xp;
		if(multiplierLevels.Count>0){
			xpbar.fillAmount = (float) this.xp/multiplierLevels[0].xpNeeded;
		}else{
			xpbar.fillAmount = 1f;
		}
		while(multiplierLevels.Count>0){
			ScoreMultiplierLevel level=multiplierLevels[0];
			if(this.xp>=level.xpNeeded){
				this.xp-=level.xpNeeded;
				// A reached level's multiplier replaces the rate itself rather than scaling it, so
				// at the default of 2 the score grows 2 per second instead of 1.
				score_per_second = level.multiplier;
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
