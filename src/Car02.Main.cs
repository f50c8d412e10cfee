/*
 * Caches this object's SoundController02 for the rear-wheel skid sound calls.
 */
using UnityEngine;

public partial class Car02
{
	public void Main()
	{
		sound = (SoundController02)transform.GetComponent(typeof(SoundController02));
	}
}
