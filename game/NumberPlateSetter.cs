using UnityEngine;

/// <summary>The player's number plate: its code and its number, linked to the car with the plate.</summary>
public static class NumberPlateSetter
{
	public static string player_code_plate = string.Empty;
	public static string player_number_plate = string.Empty;
}
