/*
 * Spawns a grass object at its own x and the stored y and z, then reschedules itself after a
 * random delay between spawnMin and spawnMax; once per second it lowers moveSpeed toward minSpeed
 * and lengthens both bounds.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable]
public class GrassSpannerScript : MonoBehaviour
{

	public GameObject grass;
	public float spawnMin;
	public float spawnMax;
	public Vector3 spawnPosition;
	public float moveSpeed;


	public float minSpeed;


	public float speedDecrease;


	public GrassSpannerScript() {
		spawnMin = 1f;
		spawnMax = 2f;
		moveSpeed = 0.045f;
		minSpeed = 0.1f;
		speedDecrease = 0.01f;
	}

	public virtual void Start ()
	{
		Spawn();
		InvokeRepeating("DecreaseMoveSpeed", 1, 1);
		InvokeRepeating("IncreaseSpanningTime", 1, 1);
	}

	public virtual void Spawn ()
	{
		Instantiate(grass, new Vector3(this.transform.position.x, spawnPosition.y, spawnPosition.z), Quaternion.identity);
		Invoke("Spawn", Random.Range(spawnMin, spawnMax));
	}

	public virtual void DecreaseMoveSpeed ()
	{
		if(moveSpeed > minSpeed) {
			moveSpeed -= speedDecrease;
		}
	}

	public virtual void IncreaseSpanningTime ()
	{
		// Starting from 1 and 2, the bounds grow until spawnMin reaches 1.5 after about ten ticks,
		// then stop.
		if(!(spawnMin >= 1.5f || spawnMax >= 3)) {
			spawnMin += 0.05f;
			spawnMax += 0.055f;
		}
	}

	public virtual void Main ()
	{
	}

}
