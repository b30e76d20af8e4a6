/*
 * Steers a physics-driven missile at a target and blows it up when it hits the player.
 * setTargetObject has to run first: it stores the target's parent, turns physics on and shows the
 * smoke trail. After that, Update aims the missile every frame and sets a forward velocity of
 * speed, or zero while the game is paused or over. setPlayer supplies the object that is shaken on
 * impact, and isDestroyMe makes the collision response run only once.
 */
using UnityEngine;

public class Missile : MonoBehaviour {

	private Camera 			cam;						//Camera
	private GameObject 		targetEnemy;
	private bool			isDestroyMe = false;
	private float 			speed = 25F;					//Crash Enemy Speed
	
	private AudioSource		audio_fire;
	private AudioClip		sound_headHit;
	
	public	GameObject 	    prefab_detonator;
	public 	GameObject		smoke_trail;
	
	private FPS				player;
	
	// Use this for initialization
	void Start () {
		// Expects a Camera on the second child; GetChild(1) throws if there are fewer than two
		// children.
		cam = transform.GetChild(1).GetComponent<Camera>();
		
		sound_headHit = (AudioClip)Resources.Load ("Sound/NearExplosionA", typeof(AudioClip));
		audio_fire = gameObject.AddComponent<AudioSource>();
		audio_fire.clip = sound_headHit;
		audio_fire.playOnAwake = false;
		audio_fire.Stop();  
		audio_fire.loop = false;
		audio_fire.volume = 1f;
		audio_fire.rolloffMode = AudioRolloffMode.Linear;	

		audio_fire.gameObject.SetActive(true); 
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!isDestroyMe && targetEnemy)
		{
			transform.LookAt(targetEnemy.transform);
			if( GameConstants.isGamePaused || GameConstants.isGameOver )
				rigidbody.velocity = transform.TransformDirection( new Vector3(0, 0, 0 ) );
			else
				rigidbody.velocity = transform.TransformDirection( new Vector3(0, 0, speed ) );
		}
		
	}
	
	public void setTargetObject(GameObject obj)
	{
		// The passed object must have a parent, which becomes the object steered toward and later
		// sent HitMe.
		targetEnemy = obj.transform.parent.gameObject;
		rigidbody.isKinematic = false;
		if(smoke_trail)
		{
			smoke_trail.SetActive(true);
		}
	}
	
	public void setPlayer(FPS p)
	{
		player = p;
	}
	
	void OnCollisionEnter (Collision collision) {
	
		// Only hits on an object tagged "PlayerCollider" count, and only the first one.
		if(!isDestroyMe && collision.collider.tag == "PlayerCollider")
		{	
			if(player)
			{
				player.shakeHelicopter();
			}
			
		 	isDestroyMe = true;
			//Sound of crash
			AudioSource.PlayClipAtPoint(sound_headHit, transform.position);
			rigidbody.isKinematic = true;
			if(targetEnemy)
			{
			
				// DontRequireReceiver means no error if the target's root has no HitMe handler.
				targetEnemy.transform.root.SendMessage("HitMe", SendMessageOptions.DontRequireReceiver);
				GameObject detonatorObject = (GameObject) Instantiate(prefab_detonator, transform.position, Quaternion.identity);
	
	    		detonatorObject.GetComponent<DetonatorForce>().power = 0;
	    		detonatorObject.GetComponent<DetonatorForce>().radius = 0;
    		
			}
		
			// Child meshes are destroyed first, then the missile object itself.
			MeshRenderer[] all = transform.GetComponentsInChildren<MeshRenderer>();
			for (int i = 0; i < all.Length; i++)
			Destroy(all[i].gameObject);
				Destroy(transform.gameObject);
		}
	}
}
