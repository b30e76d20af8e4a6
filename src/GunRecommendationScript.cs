using UnityEngine;

public class GunRecommendationScript : MonoBehaviour {
	public DialogButton okButton;
	public DialogButton equipButton;
	public Transform guns;
	
	// Use this for initialization
	void Start () {
		okButton.TouchDown_Click_Event += OkButton_OnClick;
		equipButton.TouchDown_Click_Event += EquipButton_OnClick;
		this.gameObject.SetActive(false);
	}
	
	public void OkButton_OnClick(GameObject sender) {
		this.gameObject.SetActive(false);
		
	}
	public void EquipButton_OnClick(GameObject sender){
	
	
	// This Action code tells the main menu what to do after it loads.
	GameConstants.Action=5;
	
	guns.gameObject.SetActive(false);
	GameObject loading = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Loading", typeof(GameObject)));
	loading.SendMessage("SyncLoadLevel", "MainMenu");
		
	}
	//Method to show the details of gun recommended
	public void ShowRecommendation(int gunNum){
	  GameConstants.recommendedWeapon=gunNum;
	  //show the recommended gun details in the column
	  guns.GetChild(gunNum).gameObject.SetActive(true);
	  
	
	}

}
