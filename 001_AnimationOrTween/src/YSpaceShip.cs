/*
 * Plays the ship's default animation; once no animation is playing, each frame starts
 * StaySpaceShip and hides Fire.
 */
using UnityEngine;

public class YSpaceShip : MonoBehaviour
{
	public GameObject SpaceShip;
	public GameObject Fire;
	
	void Start ()
	{
		SpaceShip.animation.Play();
	}
	void Update ()
	{
		if(!SpaceShip.animation.isPlaying)
		{
			SpaceShip.animation.Play("StaySpaceShip");
			Fire.SetActive(false);
		}
	}
}
