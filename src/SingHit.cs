/*
 * When SingCollected raises ActiveParticle, the next physics step spawns Particles at this
 * object's pose and plays SoundParticle on the spawned effect. It then stores 99 under this
 * object's tag, destroys this object and removes the effect two seconds later.
 */
using UnityEngine;

[System.Serializable]
public class SingHit : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		GameObject instantiatedFX;
		
		if(ActiveParticle)
		{
			instantiatedFX = (GameObject)Instantiate(Particles,gameObject.transform.position,gameObject.transform.rotation);
			ActiveParticle=false;
			instantiatedFX.gameObject.GetComponent<AudioSource>().PlayOneShot(SoundParticle);
			PlayerPrefs.SetInt(gameObject.tag, 99);
			PlayerPrefs.Save ();
			Destroy(gameObject);
			Destroy(instantiatedFX,2);
		}
	}	
	
	public GameObject Player;
	public GameObject Particles;
	public bool Sing_Hit;
	public bool ActiveParticle;
	public AudioClip SoundParticle;

}
