using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	public static GunHanddle instance;

	[System.Serializable]
	public class Gun
	{
		public int ClipSize;
		public int Clip;
		public int Magazine;
	}

	public Gun[] guns;
	public Gun CurrentGun;

	/// <summary>
	/// Takes the gun equipped in the menu: "CurrentGun" holds 0 to 3 for guns one to four.
	/// </summary>
	void Awake ()
	{
		instance = this;
		CurrentGun = guns [PlayerPrefs.GetInt ("CurrentGun")];
	}

	/// <summary>
	/// Fires one round from the clip. An empty clip is refilled from a magazine instead, and with
	/// both empty nothing happens.
	/// </summary>
	public void Shoot ()
	{
		if (CurrentGun.Clip > 0)
		{
			CurrentGun.Clip--;
		}
		else if (CurrentGun.Magazine > 0)
		{
			CurrentGun.Magazine--;
			CurrentGun.Clip = CurrentGun.ClipSize;
		}
	}
}
