/*
 * Shows accumulated frame time as minutes : seconds with uncapped minutes, so 3725 seconds reads
 * 62 : 05.
 */
using UnityEngine;
using UnityEngine.UI;

public class CAM_TIMER : MonoBehaviour {
	public Text timerLabel;
	private float time;
	public void Update (){
	    time += Time.deltaTime;
	    int minutes = (int)(time / 60);
	    int seconds = (int)(time % 60);
	    timerLabel.text = (string.Format("{0:00} : {1:00} ", minutes, seconds));
	}
}
