using UnityEngine;

/// <summary>
/// Shows one panel of the menu scene at a time: main menu, level selection, weapon selection, more.
/// </summary>
public class SceneSwitcher : MonoBehaviour {
	public GameObject mainMenuScene;
	public GameObject levelSelectionScene;
	public GameObject weaponSelectionScene;
	public GameObject moreScene;
	
	// GameConstants.Action tells the menu what to do after it loads.
	void Start () {
		if(GameConstants.Action == 5) {
			LoadWeaponSelectionScene(mainMenuScene);
		} else if(GameConstants.Action == 1) {
			LoadLevelSelectionScene(mainMenuScene);
		}
	}
	
	public GameObject GetMainMenuScene() {
		return mainMenuScene;
	}
	public GameObject GetMoreScene() {
		return moreScene;
	}
	public void LoadLevelSelectionScene(GameObject from) {
		from.SetActive(false);
		levelSelectionScene.SetActive(true);
	}
	public void LoadWeaponSelectionScene(GameObject from) {
		from.SetActive(false);
		weaponSelectionScene.SetActive(true);
	}
}
