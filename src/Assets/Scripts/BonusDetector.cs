/*
 * Adds 15 to the score on every physics step in which an overlapping collider has CollisionGroup
 * as an ancestor, unless the level is paused or not running.
 */
using UnityEngine;

public class BonusDetector : MonoBehaviour
{
	public GameObject CollisionGroup;

	void OnTriggerStay2D (Collider2D other)
	{
		LevelController controller = LevelController.controller;
		if (controller.GamePaused || controller.State != LevelController.LevelState.Running)
			return;
			
		for(Transform t = other.gameObject.transform.parent;t!=null;t = t.parent){
			if(t.gameObject == CollisionGroup){
				controller.Score += 15;
				break;
			}
		}
	}
}
