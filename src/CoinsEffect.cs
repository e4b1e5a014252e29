/*
 * Coin pickup: when a collider named "car" enters its trigger, the coin floats up and fades every
 * frame until it is destroyed two seconds later.
 */
using UnityEngine;

public class CoinsEffect : MonoBehaviour {

	public bool isGot = false;
	SpriteRenderer sprite;

	void Awake(){
		sprite = GetComponent<SpriteRenderer>();
	}

	//this will call coins to collect by Contact
	void DoIt() {
		isGot = true;
 
		Destroy (gameObject,2f);
	}

	void OnTriggerEnter2D(Collider2D trigger) {
		if (trigger.name.Equals("car")) {
			DoIt();
		}
	}

	void Update () {
		if (isGot) {
			transform.localPosition += new Vector3 (0, 0.008f, 0);
			sprite.color -= new Color32 (0, 0, 0, 8);
		}
	}
		
}
