/*
 * Activates only the first weapon in playerWeaponsArray whose GameObject name equals the saved
 * weapon name and hands it the aim limits; with no match, no weapon is enabled.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {
	public GameObject[] playerWeaponsArray;
	public float Limit_MinX=-50.0f;
	public float Limit_MaxX=50.0f;
	public float Limit_MinY=-80.0f;
	public float Limit_MaxY=70.0f;
	
	void Start () {
		string playerWeaponType = GameConstants.SelectedWeaponName.ToString();
		
		for (int i = 0; i < playerWeaponsArray.Length; i++) {
	 if (playerWeaponType == playerWeaponsArray[i].name) {
				playerWeaponsArray[i].SetActive(true);
				playerWeaponsArray[i].GetComponent<FPS>().SetPlayerLimits(Limit_MinX,Limit_MaxX,Limit_MinY,Limit_MaxY);
				break;
			}
		}
		
	}
	
	
}
