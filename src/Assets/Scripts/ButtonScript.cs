using UnityEngine;

/* The purpose of this class is to be derived by more specialized buttons
 * that need to perform actions based on a click, tap or press.
*/

public abstract class ButtonScript : MonoBehaviour {
	private bool _mouseDown;
	
	protected virtual void Update(){
		if(!GameController.controller.AdShowing){
			if(Application.platform == RuntimePlatform.WindowsEditor){
				if( !_mouseDown && Input.GetMouseButtonDown(0) ){
					_mouseDown = true;
					checkHit( new Vector2( Input.mousePosition.x, Input.mousePosition.y ) );
				}
				
				if( _mouseDown && Input.GetMouseButtonUp(0) ){
					_mouseDown = false;
				}
			}else if(Input.touchCount > 0){
				if(Input.GetTouch(0).phase == TouchPhase.Ended){
					checkHit (Input.GetTouch (0).position);
				}
			}
		}
	}
	
	/* Checks if the touch was on this button */
	private void checkHit( Vector2 position ){
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(position), Vector2.zero);
        if (hit.collider != null && hit.transform == gameObject.transform){
			Debug.Log(gameObject.name);
			Click();
		}
	}
	
	/* To be implemented by the user:
	 * The actual purpose of this button upon clicking */
	protected abstract void Click();
}
