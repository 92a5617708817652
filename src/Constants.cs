/*
 * Wraps PlayerPrefs keys for sound settings and saved totals. Music and Sound count as on unless
 * stored as something other than 1, and missing missile or cash totals read as 0.
 */
using UnityEngine;

/// <summary>
/// Saved settings and totals, kept in PlayerPrefs.
/// </summary>
public static class Constants
{
	public static bool isMusicOn ()
	{
		return PlayerPrefs.GetInt ("Music", 1) == 1;
	}

	public static bool isSoundOn ()
	{
		return PlayerPrefs.GetInt ("Sound", 1) == 1;
	}

	public static int GetTotalMissile ()
	{
		return PlayerPrefs.GetInt ("TotalMissile");
	}

	public static void SetTotalMissile (int val)
	{
		PlayerPrefs.SetInt ("TotalMissile", val);
	}

	public static void SetTotalScore (int val)
	{
		PlayerPrefs.SetInt ("TotalScore", val);
	}

	public static int GetTotalCash ()
	{
		return PlayerPrefs.GetInt ("TotalCash");
	}

	/// <summary>Adds val to the saved total.</summary>
	public static void SetTotalCash (int val)
	{
		// A saved total of 200 plus a val of 50 stores 250.
		PlayerPrefs.SetInt ("TotalCash", GetTotalCash () + val);
	}
}
