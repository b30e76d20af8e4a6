using UnityEngine;

public class WeaponSelectionScript : MonoBehaviour {
	public enum WeaponType { Rifle, Dragonov, MK11, Hawk, Mini }
}
