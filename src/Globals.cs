/*
 * Holds game-wide state in static fields, with starting energy and first-mission text set once by
 * the static constructor.
 */
using UnityEngine;

[System.Serializable]
public partial class Globals : MonoBehaviour 
{
	/// <summary>
	/// InCar, MissionFailed and AdWatched are never assigned here, so they start at zero.
	/// </summary>
	public static int PlayerEnergy, CarEnergy, InCar, MissionFailed, AdWatched;
	public static string MissionHeader, MissionObjective, NextLevelName;

	static Globals()
	{
		PlayerEnergy = 500;
		CarEnergy = 200;
		MissionHeader = "Training Day";
		MissionObjective = "complete training";
		NextLevelName = "Training1";
	}

	public virtual void Main()
	{
	}
}
