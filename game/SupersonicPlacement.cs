/*
 * Immutable record of a placement name, a reward name and a reward amount, set in the constructor
 * and read through getters. ToString joins the three with " : ".
 */
using UnityEngine;

public class SupersonicPlacement
{
	private string rewardName;

	private int rewardAmount;

	private string placementName;

	public SupersonicPlacement(string pName, string rName, int rAmount)
	{
		this.placementName = pName;
		this.rewardName = rName;
		this.rewardAmount = rAmount;
	}

	public string getRewardName()
	{
		return this.rewardName;
	}

	public int getRewardAmount()
	{
		return this.rewardAmount;
	}

	public string getPlacementName()
	{
		return this.placementName;
	}

	public override string ToString()
	{
		return this.placementName + " : " + this.rewardName + " : " + this.rewardAmount;
	}
}
