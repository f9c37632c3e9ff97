/*
 * Holds the current screen state in mainstate and, once Awake has run, makes this object reachable
 * through Instance.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance
	{
		get { return instance; }
	}
	static GameManager instance;

	public enum MainStates
	{
		MENU, GAME, PAUSE, HOWTOPLAY, OPTIONS, RECORD, STORE, WEAPONS, QUIT,
		GUN1, GUN2, GUN3, GUN4, GAMEOVERFILL, GAMEOVERKILL
	}

	public MainStates mainstate;

	void Awake ()
	{
		instance = this;
	}
}
