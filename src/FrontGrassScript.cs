/*
 * Moves its object right at a speed copied once at Start from the FrontGrassSpanner spawner, and
 * destroys the object once x passes 11.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FrontGrassScript : MonoBehaviour
{

	public float moveSpeed;


	public FrontGrassScript() {
		moveSpeed = 0.1f;
	}

	public virtual void Start ()
	{
		moveSpeed = ((GrassSpannerScript)GameObject.Find("FrontGrassSpanner").GetComponent(typeof(GrassSpannerScript))).moveSpeed;
	}

	public virtual void FixedUpdate ()
	{
		transform.Translate(new Vector3(moveSpeed, 0, 0));
		if(transform.position.x > 11){
			Destroy(gameObject);
		}
	}

	public virtual void Main ()
	{
	}

}
