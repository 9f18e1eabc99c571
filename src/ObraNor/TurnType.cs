using UnityEngine;

namespace ObraNor
{
	//Rewards that can apply
	public enum RewardType {
		Coin,
		Diamond,
		Time,
		Magnet,
		Shield
	} ;

	public enum WheelTheme
	{
		Theme1,
		Theme2,
		Theme3,
		Theme4,
		Theme5
	}

}




/// <summary>
/// Declared outside the ObraNor namespace, unlike RewardType and WheelTheme.
/// </summary>
public enum TurnType	{
	
	PaidOnly,
	FreeOnly,
	Both
} ;
