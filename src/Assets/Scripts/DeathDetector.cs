/*
 * Ends the run as a collision when the collider entering this trigger has CollisionGroup among its
 * ancestors.
 */
using UnityEngine;

public class DeathDetector : MonoBehaviour {

	public GameObject CollisionGroup;

	void OnTriggerEnter2D(Collider2D other) {
		Transform parent = other.gameObject.transform.parent;

		while (parent != null) {
			if (parent.gameObject == this.CollisionGroup) {

				// Collided must be set before State, because the Finishing setter skips scoring
				// when Collided is true.
				LevelController.controller.Collided = true;
				LevelController.controller.State = LevelController.LevelState.Finishing;

				return;
			}

			parent = parent.parent;
		}


	}

}
