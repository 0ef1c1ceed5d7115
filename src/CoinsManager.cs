/*
 * AwardPoints reads the saved total, adds to it and saves the result; an unset total reads as 0.
 */
using UnityEngine;

//金币，保存在 PlayerPrefs
public class CoinsManager {
	public void AwardPoints(int points) {
		PlayerPrefs.SetInt("coins", GetPoints() + points);
		PlayerPrefs.Save();
	}

	public int GetPoints() {
		return PlayerPrefs.GetInt("coins", 0);
	}
}
