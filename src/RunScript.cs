using UnityEngine;

public class RunScript : MonoBehaviour {
	private FPS player;
	
	public void SetPlayer(FPS p) {
		player = p;
	}
}
