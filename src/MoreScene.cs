/*
 * Runs the cash-pack purchase screen. Awake finds the cash and rank labels, and Start fills them
 * from saved preferences. Start also adds a StoreScript, subscribes to its success and failure
 * events, and wires the back button and each child of offerButtons. Tapping an offer buys product
 * "<package>.offer<Tagging>". On success the matching cash is added to "totalcash", the label is
 * refreshed, the purchase is logged on mobile, purchasingWeapon is cleared and the product is
 * consumed.
 */
using UnityEngine;
using System;
public class MoreScene : MonoBehaviour {

	private AudioClip 		buttonClick;
	
	private GameObject		backButton;
	
	private Camera			cam;
	public AudioClip 		music_background;
	
	public GameObject		offerButtons;
	
	private int[]			offersArray = new int[] { 950, 4500, 14500, 29000, 49000 };
	
	private int 			index = 0;
	private AudioClip			sound_buttonClick;
	private AudioSource			audio_button;
	
	//cash and rank
	private TextMesh			text_total_cash;	
	private TextMesh			text_rank;
	
	private int					totalCash;
	private int					totalRank;
	
	private	SceneSwitcher	sceneSwitcher;
	
	private	StoreScript		storeScript;
	
	/// <summary>
	/// Awake runs before Start, so both labels are found before Start writes to them.
	/// </summary>
	void Awake(){
		text_total_cash = GameObject.Find("text_total_cash").GetComponent<TextMesh>();
		text_rank = GameObject.Find("text_total_rank").GetComponent<TextMesh>();
	}
	
	void Start () {
			sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
			storeScript = gameObject.AddComponent<StoreScript>();
			storeScript.SuccessfullPurchase_Event += new Action<string>(StoreSuccessfullPurchaseEventListener);
			storeScript.FailPurchase_Event += new Action(StoreFailPurchaseEventListener);
			
			//Cash and Rank
			text_total_cash.gameObject.SetActive(true);
			text_rank.gameObject.SetActive(true);

			totalCash = PlayerPrefs.GetInt("totalcash");
			// "n0" adds group separators and no decimals, so 15000 shows as "15,000" under a
			// culture that uses commas.
			text_total_cash.text = totalCash.ToString("n0");
			totalRank = PlayerPrefs.GetInt("rank");
			// The rank label shows "unlockedlevels", defaulting to 1, while totalRank holds the
			// separate "rank" value.
			text_rank.text = PlayerPrefs.GetInt("unlockedlevels",1).ToString("n0");
		
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		
			backButton = GameObject.Find("Back Btn");
			backButton.GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(backButton_OnClickListener);
			
			// Every direct child of offerButtons gets the same listener; each child's Tagging
			// picks the product.
			for(int i = 0; i < offerButtons.transform.childCount; i++)
			{
				GameObject offerButton = offerButtons.transform.GetChild(i).gameObject;
				offerButton.GetComponent<DialogButton>().TouchDown_Click_Event += new Action<GameObject>(offerButton_OnClick);
			}
		
			//Buttons Music
			sound_buttonClick = (AudioClip)Resources.Load ("Sound/Button Click2", typeof(AudioClip));
			audio_button = gameObject.AddComponent<AudioSource>();
			audio_button.clip = sound_buttonClick;
			audio_button.playOnAwake = false;
			audio_button.Stop();  
			audio_button.loop = false;
			audio_button.volume = 1f;
			audio_button.rolloffMode = AudioRolloffMode.Linear;
	}
	
	public void offerButton_OnClick(GameObject sender){
		// A button with Tagging 2 buys "<package>.offer2".
		int index = sender.GetComponent<DialogButton>().Tagging;
		String packageName = AdNetworkID_Android.PACKAGE_NAME;
		storeScript.PurchaseProduct(packageName + ".offer" + index);
	}

	public void StoreSuccessfullPurchaseEventListener(String productId){
		String packageName = AdNetworkID_Android.PACKAGE_NAME;
		// offer1 to offer4 add 15000, 50000, 90000 and 180000; with 1000 saved, offer2 leaves
		// 51000, shown as "51,000". Any other ID adds nothing but is still logged and consumed.
		if(productId.Equals(packageName + ".offer1")){
			PlayerPrefs.SetInt("totalcash", PlayerPrefs.GetInt("totalcash", 0) + 15000);
		}else if(productId.Equals(packageName + ".offer2")){
			PlayerPrefs.SetInt("totalcash", PlayerPrefs.GetInt("totalcash", 0) + 50000);
		}else if(productId.Equals(packageName + ".offer3")){
			PlayerPrefs.SetInt("totalcash", PlayerPrefs.GetInt("totalcash", 0) + 90000);
		}else if(productId.Equals(packageName + ".offer4")){
			PlayerPrefs.SetInt("totalcash", PlayerPrefs.GetInt("totalcash", 0) + 180000);
		}
		
		totalCash = PlayerPrefs.GetInt("totalcash");
		text_total_cash.text = totalCash.ToString ("n0");
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			FlurryAgent.Instance.logEvent(productId + "  purchased");
		}
		// Success and failure both clear purchasingWeapon.
		GameConstants.purchasingWeapon = false;
		storeScript.consumeProduct(productId);
	}
	
	public void StoreFailPurchaseEventListener(){
		GameConstants.purchasingWeapon = false;
	}
	
	//back button Listener
	public void backButton_OnClickListener(GameObject sender)
	{
		PlayButtonSound();
		// Returns to weapon selection, passing this scene as the origin.
		sceneSwitcher.LoadWeaponSelectionScene(sceneSwitcher.GetMoreScene());		
	}
	
	void Update () {
	
		// The Android back key acts like the back button; null is passed as the sender, which the
		// listener does not use.
		if(Input.GetKeyUp(KeyCode.Escape) && (Application.platform == RuntimePlatform.Android))
		{
			backButton_OnClickListener(null);
		}
	}
	
	void PlayButtonSound()
	{
		audio_button.PlayOneShot(sound_buttonClick);
	}
}
