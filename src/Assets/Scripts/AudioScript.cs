/*
 * Each frame, sets the AudioSource's mute from the global mute flag or the local Mute field, and
 * after FadeIn or FadeOut moves volume up or down at one unit per second.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {
	public AudioSource Source;
	public bool Mute;
	private bool AudioRunning;
	private bool _fadeIn;
	private bool _fadeOut;
	
	void Update(){
		if(GameController.controller.AudioMute)
		{
			Source.mute = GameController.controller.AudioMute;
		} else {
			Source.mute = Mute;
		}
		
		if(_fadeIn){
			if(Source.volume >= 1){
				_fadeIn = false;
			} else {
				Source.volume += 1 * Time.deltaTime;
			}
		} else if (_fadeOut) {
			if(Source.volume <= 0){
				_fadeIn = false;
			} else {
				Source.volume -= 1 * Time.deltaTime;
			}
		}
	}
	
	public void FadeIn(){
		_fadeIn = true;
		_fadeOut = false;
	}
	
	public void FadeOut(){
		_fadeIn = false;
		_fadeOut = true;
	}
}
