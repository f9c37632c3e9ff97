/*
 * Holds the game's audio sources, reachable through Instance after Awake; the methods play the
 * click and start or stop enemy firing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance
	{
		get { return instance; }
	}
	static SoundManager instance;

	// Sound effects and music, muted on pause.
	public AudioSource[] s1;
	public AudioSource[] m1;

	public AudioSource buttonClick;
	public AudioSource enemyFiring;

	void Awake ()
	{
		instance = this;
	}

	public void onButtonClick ()
	{
		buttonClick.Play ();
	}

	public void EnemyFiringStart ()
	{
		enemyFiring.Play ();
	}

	public void EnemyFiringStop ()
	{
		enemyFiring.Stop ();
	}
}
