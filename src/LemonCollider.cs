/*
 * Raises a flag when a tagged collider enters this trigger and clears it on any exit.
 */
using UnityEngine;
using DG.Tweening;

public class LemonCollider : MonoBehaviour {

	bool isCollision = false;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag != "Untagged") {
			isCollision = true;

		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		isCollision = false;
	}


}
