/*
 * Breaks a truck apart: blast enables the body and tyre colliders, throws the parts upward with
 * spin, spawns an explosion removed after one second, and spawns a flash one second later.
 */
using UnityEngine;

public class TruckBlast : MonoBehaviour {
	
	/**** All the Game Objects we Need in this Script for the Blast ****/
	public GameObject _goBody;
	public GameObject _goTyre1;
	public GameObject _goTyre2;
	public GameObject _goFlash;
	public GameObject _goExplosion;

	GameObject mgoExplosion;
	
	void Start () {
	
	}

	/**** The Blast Function ****/
	public void blast()
	{
		_goBody.GetComponent<PolygonCollider2D>().enabled=true;
		_goTyre1.GetComponent<CircleCollider2D>().enabled=true;
		_goTyre2.GetComponent<CircleCollider2D>().enabled=true;
		// Integer Random.Range excludes 5, so the body's sideways speed is a whole number from -5
		// to 4.
		_goBody.GetComponent<Rigidbody2D>().velocity=new Vector2(Random.Range(-5,5),12);
		_goTyre1.GetComponent<Rigidbody2D>().velocity=new Vector2(5,8);
		_goTyre2.GetComponent<Rigidbody2D>().velocity=new Vector2(-5,8);
		_goBody.GetComponent<Rigidbody2D>().angularVelocity=1000;
		_goTyre1.GetComponent<Rigidbody2D>().angularVelocity=1000;
		_goTyre2.GetComponent<Rigidbody2D>().angularVelocity=1000;
		
		mgoExplosion=Instantiate(_goExplosion) as GameObject;
		Destroy(mgoExplosion,1);
		// Invoke finds ShowFlash by name, so renaming it silently stops the flash.
		Invoke("ShowFlash",1);
	}


	void ShowFlash()
	{
		Instantiate(_goFlash);
	}
}
