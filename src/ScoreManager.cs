using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public static ScoreManager Instance
	{
		get { return instance; }
	}
	static ScoreManager instance;

	public int totalCoins;
	public int currentKills;

	void Awake ()
	{
		instance = this;
		totalCoins = PlayerPrefs.GetInt ("Totalcoins");
	}

	/// <summary>
	/// Records currentKills as "bestkills", which the records screen shows, only when it beats it.
	/// </summary>
	public void UpdateKills ()
	{
		if (currentKills > PlayerPrefs.GetInt ("bestkills", 0))
		{
			PlayerPrefs.SetInt ("bestkills", currentKills);
		}
	}
}
