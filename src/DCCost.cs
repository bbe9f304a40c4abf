/*
 * Holds a price as a currency type and an amount, and turns it into a discounted copy or a colored
 * rich-text label. GetSaleCost builds a new DCCost and leaves this one unchanged. Both ToString
 * overloads give the same text for each type; the one taking limitCost passes the amount through
 * DCUtility.intToSimple only when it is above that limit.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

/// <summary>
/// 비용 정보를 담고 있는 클래스.
/// </summary>
[Serializable]
public class DCCost {
	
	public DCCostType type;
	/// <summary>
	/// ObscuredInt keeps the amount masked in memory and reads as an int.
	/// </summary>
	public ObscuredInt amount;
	
	public DCCost()
	{
		type = DCCostType.gold;
		amount = 0;
	}
	
	public DCCost(DCCostType cType, int amt = 0)
	{
		type = cType;
		amount = amt;
	}
	
	//할인된 가격
	public DCCost GetSaleCost(float p)
	{
		// Rounds up: an amount of 101 at p 0.25 gives 75.75, so 76.
		return new DCCost(this.type, Mathf.CeilToInt(amount * (1-p) ));
	}

	public string ToString(string prefix = "", string postfix = "")
	{
		switch(type)
		{
		case DCCostType.free:		{ return "Free"; }
		case DCCostType.notAvailable: 	{ return "Not available"; }
		case DCCostType.gold: 		{ return string.Format("<color=#ffdd00>{0}{1} G{2}</color>", prefix, this.amount, postfix); }
		case DCCostType.dia: 		{ return string.Format("<color=#00ffdd>{0}{1} D{2}</color>", prefix, this.amount, postfix); }
		}
		return string.Empty;
	}

	public string ToString(int limitCost, string prefix = "", string postfix = "")
	{
		switch(type)
		{
		case DCCostType.free:		{ return "Free"; }
		case DCCostType.notAvailable: 	{ return "Not available"; }
		case DCCostType.gold: 			
			{ 
				// The test is strict, so an amount equal to limitCost prints in full.
				if(amount > limitCost) return string.Format("<color=#ffdd00>{0}{1} G{2}</color>", prefix, DCUtility.intToSimple(this.amount,true), postfix); 
				else 						return string.Format("<color=#ffdd00>{0}{1} G{2}</color>", prefix, this.amount, postfix); 
			}
		case DCCostType.dia: 		
			{ 
				if(amount > limitCost) return string.Format("<color=#00ffdd>{0}{1} D{2}</color>", prefix, DCUtility.intToSimple(this.amount,true), postfix); 
				else 						return string.Format("<color=#00ffdd>{0}{1} D{2}</color>", prefix, this.amount, postfix); 
			}
		}
		return string.Empty;
	}
}
