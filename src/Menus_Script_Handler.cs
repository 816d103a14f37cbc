/*
 * Drives the main menu and the level selection screen, and receives in-app purchase results
 * through IGSSInAppPurchases. Awake publishes the instance in the static msh, picks the privacy
 * link and image for the first store flag that is set, and gathers the level buttons from
 * levelParent's children. Progress lives in the PlayerPrefs key "unlockLevel": rewarded ads raise
 * it by one and the unlock-all purchase sets it to the level count. levelCheck turns it into open
 * buttons, and PlayLevel loads scene 2 only for a button whose lock child is hidden. The
 * "ChartBoastPart" key makes showMainMenuAds show its ad at most once per arming.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System;

public class Menus_Script_Handler : MonoBehaviour , IGSSInAppPurchases{

#region All_Variables

	[Header("######### Main Menu Screen Stuff #########")]
	public GameObject PlayButton;
	public GameObject loadingScreenObject;
	public GameObject main_menu_screen;
	public GameObject level_selection;
	public GameObject unlockAllButton;
	public GameObject RemoveAdsButton;
	public GameObject restore;
	public GameObject rewardedAdsButton;
	public GameObject privacyButton;
	public GameObject inAppSheet;

	[Header("######### About Us Screen Stuff #########")]
	public GameObject aboutUs_Dialoug;
	public GameObject aboutUsButton;
	public string aboutUs_text;
	public Text aboutUs_Text_UI;
	public GameObject[] aboutUsDialoug_InteractiveButtons;

	[Header("######### Settings Screen Stuff #########")]
	public GameObject settings_Dialoug;
	public Image lowButton;
	public Image mediumButton;
	public Image highButton;
	public Sprite lowButton_ON;
	public Sprite mediumButton_ON;
	public Sprite highButton_ON;
	public Sprite lowButton_OFF;
	public Sprite mediumButton_OFF;
	public Sprite highButton_OFF;
	public string fb_Link;
	public string youTube_Link;
	public string gPlus_Link;
	public string twitterLink;
	
	[Header("######### Level Selection Screen Stuff #########")]
	[Header("-- No need to assign automatically assigned from Levels Parent --")]
	[SerializeField]
	private GameObject[] level;
	public GameObject levelParent;
	/// <summary>
	/// Copy of "unlockLevel" made by levelCheck; the button loop there reads it.
	/// </summary>
	public int playerPrefUnlockValue;
	[Header("######### Other Important Variables Stuff #########")]
	public bool inLevelSelection;
	public bool vitalStore;
	public bool pelderixStore;
	public bool titanStore;
	public bool whiplashStore;
	public bool bravarenStore;
	public static Menus_Script_Handler msh;
	public PELDERIXInAppPurchases pelderixInApp; 

	public Slider volumeSilder_ref;
	public Slider musicSilder_ref;

	public bool showSocialMediaButtons;
	public string currentPrivacyLink;
	public string[] privacyLinks;
	public Sprite[] privacyImages;
	public GameObject ConsoliRef;
	[Header("######### CLEAR ALL DATA (EDITOR ONLY) #########")]
	public bool clearData = false;

#endregion
#region Main_Menu_Functions
	void Awake(){
		msh = this;
		ConsoliRef.SetActive (true);
		Time.timeScale = 1; 
		aboutUs_Text_UI.text = aboutUs_text;
		// Flags are checked in this order and the first set one wins; its index into privacyLinks
		// and privacyImages runs 0 to 4. If none is set, the link and showSocialMediaButtons keep
		// their inspector values.
		if(vitalStore){
			currentPrivacyLink = privacyLinks[0];
			privacyButton.GetComponent<Image>().sprite = privacyImages[0];
			showSocialMediaButtons = false;
		}else if(pelderixStore){
			currentPrivacyLink = privacyLinks[1];
			privacyButton.GetComponent<Image>().sprite = privacyImages[1];
			showSocialMediaButtons = true;
		}else if(titanStore){
			currentPrivacyLink = privacyLinks[2];
			privacyButton.GetComponent<Image>().sprite = privacyImages[2];
			showSocialMediaButtons = true;
		}else if(whiplashStore){
			currentPrivacyLink = privacyLinks[3];
			privacyButton.GetComponent<Image>().sprite = privacyImages[3];
			showSocialMediaButtons = true;
		}else if(bravarenStore){
			currentPrivacyLink = privacyLinks[4];
			privacyButton.GetComponent<Image>().sprite = privacyImages[4];
			showSocialMediaButtons = true;
		}

		if(privacyButton.GetComponent<Image>() != null){
			privacyButton.GetComponent<Image>().SetNativeSize();
		}
		// The about-us social buttons stay visible unless the chosen store turned them off.
		if (!showSocialMediaButtons) {
			for (int i = 0; i < aboutUsDialoug_InteractiveButtons.Length; i++) {
				aboutUsDialoug_InteractiveButtons [i].SetActive (false);
			}
		}
		// The remove-ads button is shown only while ConsoliAds reports hideAds as false.
		if (ConsoliAds.Instance.hideAds) {
			RemoveAdsButton.SetActive(false);
		} else {
			RemoveAdsButton.SetActive(true);
		}
		level = new GameObject[levelParent.transform.childCount];

		for (int i = 0; i<levelParent.transform.childCount; i++) {
			level[i] = levelParent.transform.GetChild (i).gameObject;

		}
	}

	void OnEnable(){
		// Paired with the unsubscribe in OnDisable, so only an enabled menu grants a level for a
		// finished rewarded video and the static event does not keep a destroyed menu alive.
		ConsoliAds.onRewardedVideoAdShownEvent += rewardedAdCompleted;
	}

	void OnDisable(){
		ConsoliAds.onRewardedVideoAdShownEvent -= rewardedAdCompleted;
	}

	public void privacyButton_Click(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		Application.OpenURL(currentPrivacyLink);
	}

	void Start(){

		SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.mmSound);
		StartCoroutine ("loadScreenDisplay");

		// A "Yes" stored under "Coming_From_GP" opens level selection directly; the key is deleted
		// so this happens once, and "ChartBoastPart" arms one main-menu ad.
		if(PlayerPrefs.GetString("Coming_From_GP").Equals("Yes")){
			
			playButton();
			PlayerPrefs.DeleteKey ("Coming_From_GP");
			PlayerPrefs.SetInt ("ChartBoastPart",1);
		}
		SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.mmSound);			
		// Hands this scene's sliders to the sound manager, then restores saved volume and music
		// levels, defaulting to 1 when never saved.
		SoundManager_Script._instance.volumeSilder = volumeSilder_ref;
		SoundManager_Script._instance.musicSilder = musicSilder_ref;
		SoundManager_Script._instance.set_AudioListinerVolume(PlayerPrefs.GetFloat("savedVolume",1f));
		SoundManager_Script._instance.set_AudioListinerMusic(PlayerPrefs.GetFloat("savedMusicVolume",1f));
	}

#region ADS_controlling
	public void showRewardedAd()
	{		
		ConsoliPELDERIXUtills.showRewardedVideo();
	}

	void rewardedAdCompleted()
	{
		// The key defaults to 1, so the first completed ad on a fresh install makes it 2 and opens
		// the second level.
		PlayerPrefs.SetInt("unlockLevel",PlayerPrefs.GetInt("unlockLevel",1)+1);
		ConsoliPELDERIXUtills.logScreen("User Unlocked Level No: " +PlayerPrefs.GetInt("unlockLevel",1)+" from Rewarded Ad");

		// With every level open, both ways to unlock more are hidden; for example 10 levels and a
		// stored 10 hide them.
		if (PlayerPrefs.GetInt("unlockLevel") >= level.Length) {
			unlockAllButton.SetActive(false);
			rewardedAdsButton.SetActive(false);
		}
		levelCheck();

	}

	void showMainMenuAds(){
		// One-shot: the ad shows only when the flag was armed, and the flag is cleared right
		// after.
		if(PlayerPrefs.GetInt("ChartBoastPart")==1){
			ConsoliPELDERIXUtills.showAd(1);
			PlayerPrefs.SetInt ("ChartBoastPart", 0);
		}
	}

	/// <summary>
	/// Shows the banner and covers the menu with the loading screen for 5 seconds of scaled time,
	/// which Awake reset to 1, before the armed main-menu ad.
	/// </summary>
	IEnumerator loadScreenDisplay(){
		Debug.Log("Banner Call Sent Now Show Ad = Banner");
		ConsoliPELDERIXUtills.showBanner();

		loadingScreenObject.SetActive(true);
		yield return new WaitForSeconds(5f);
		loadingScreenObject.SetActive(false);
		showMainMenuAds ();
	}
		#endregion

	void Update(){
		// Escape asks for the exit ad on the main menu but only steps back from level selection.
		if (!inLevelSelection) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
					Debug.Log("Interstitial Call Sent Now Show Ad = AppExit Interstitial");
					ConsoliPELDERIXUtills.showExitAd ();
			}
		}else{
			if (Input.GetKeyDown (KeyCode.Escape)) {				
					backButton ();
			}
		}
	}

#region Button_Handling

//*******************************************************  About us Dailoug box visibility button handling
	public void aboutUsDialoug(bool show){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		if(show){
			aboutUs_Dialoug.SetActive(true);
		}else if(!show){
			aboutUs_Dialoug.SetActive(false);
		}
	}

//*******************************************************  Settings Dailoug box visibility button handling
	public void settingsDialoug(bool show){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		if(show){
			settings_Dialoug.SetActive(true);
		}else if(!show){
			settings_Dialoug.SetActive(false);
		}
	}
//*******************************************************  About us and Settings Dailoug box Incercative Button handling
	public void rateUSButton(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		ConsoliPELDERIXUtills.log("User Rated from Main Menu Button");
		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
	}

	public void moreAppsButton()
	{
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		ConsoliPELDERIXUtills.log("User Rated from Main Menu Button");
		Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
	}

	public void visitFacebook(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		Application.OpenURL (fb_Link);
	}

	public void visitYoutube(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		Application.OpenURL (youTube_Link);
	}

	public void visitTwitter(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		Application.OpenURL (twitterLink);
	}

	public void visitGooglePlus(){
		Application.OpenURL (gPlus_Link);
	}

//*******************************************************  Play button visibility handling
	public void playButton(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}

		main_menu_screen.SetActive (false);
		level_selection.SetActive(true);
		inLevelSelection = true;

		level_selection_initaliztion ();
	}

//*******************************************************  Quality settings dailoug box Interactive buttons
	public void changeQuality_Settings(int quality){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		// Options 1, 2 and 3 choose quality levels 1, 3 and 5 and light the matching button; any
		// other value changes nothing beyond the click sound. Only the highest option turns on 2x
		// anti-aliasing.
		switch (quality) {

		case 1:				//************low quality
			QualitySettings.SetQualityLevel (1,false);
			QualitySettings.vSyncCount = 0;
			QualitySettings.antiAliasing = 0;
			lowButton.sprite = lowButton_ON;
			mediumButton.sprite = mediumButton_OFF;
			highButton.sprite = highButton_OFF;
		break;
		case 2:				//***********medium Quality
			QualitySettings.SetQualityLevel (3,false);
			QualitySettings.vSyncCount = 0;
			QualitySettings.antiAliasing = 0; 
			lowButton.sprite = lowButton_OFF;
			mediumButton.sprite = mediumButton_ON;
			highButton.sprite = highButton_OFF;
		break;
		case 3:				//********** High Quality
			QualitySettings.SetQualityLevel (5,false);
			QualitySettings.vSyncCount = 0;
			QualitySettings.antiAliasing = 2;
			lowButton.sprite = lowButton_OFF;
			mediumButton.sprite = mediumButton_OFF;
			highButton.sprite = highButton_ON;
		break;
		}
	}
//*******************************************************  Restore Purchase button
	public void RestoreButtonClick()
	{
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}

		// This component is passed as the receiver for the purchase callbacks below.
		PELDERIXInAppPurchases.restorePurchases(this);
	}

#endregion

//*******************************************************  Level Selection Part 
	public void level_selection_initaliztion(){
		Time.timeScale = 1;
		// Here the key has no default and reads 0 on a fresh install, so the buttons stay until
		// the count reaches level.Length.
		if (PlayerPrefs.GetInt("unlockLevel") >= level.Length) {
			unlockAllButton.SetActive(false);
			rewardedAdsButton.SetActive(false);
		}
		ConsoliPELDERIXUtills.log("Showing Level Selection Screen");
		levelCheck ();
	}
	public void levelCheck(){
		// Only opens buttons and never relocks them. Worked example: a stored 3 with 10 levels
		// hides the lock child and enables buttons 0, 1 and 2.
		playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel",1);

		// Levels unlock from the first one on; a stored value above level.Length opens them all.
		for(int i=0;i<playerPrefUnlockValue && i<level.Length;i++){
			level [i].transform.GetChild (0).gameObject.SetActive(false);
			level [i].GetComponent<Button>().interactable = true;
		}
	}

	public void PlayLevel(int levelNumber){		
		// levelNumber is 1-based; an active first child means the level is still locked, and the
		// click is ignored.
		if(!level[levelNumber-1].transform.GetChild(0).gameObject.activeSelf){
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.buttonClickSound ();
			}
			// The loading screen is shown first so it covers the switch to build index 2.
			loadingScreenObject.SetActive(true);
			PlayerPrefs.SetInt ("Selected_level",levelNumber);

			SceneManager.LoadScene(2);
		}
	}

	public void backButton(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		main_menu_screen.SetActive(true);
		level_selection.SetActive(false);
		inLevelSelection = false;
		// Returning to the main menu also shows the armed main-menu ad, if any.
		showMainMenuAds ();
	}

//*******************************************************  Level Selection Part
	public void unlockAllButtonPressed(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		// SKUS order is fixed by these handlers: index 0 removes ads, index 1 unlocks all levels.
		handlerIAPItem(pelderixInApp.SKUS[1].ID);
	}
	public void RemoveAdsButtonPressed(){
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		handlerIAPItem(pelderixInApp.SKUS[0].ID);
	}
#endregion

#region In_App_Purchase
	public void handlerIAPItem(string id)
	{
		PELDERIXInAppPurchases.PurchaseItem(id, this);
	}

	public void PurchaseFailed(string Id)
	{
		// A failed or cancelled purchase only logs; no state changes.
		if (pelderixInApp.SKUS[0].ID.Equals(Id))
		{
			Debug.Log("######################## Remove Ads InApp Canceled ###########################");
		}
		if (pelderixInApp.SKUS[1].ID.Equals(Id))
		{
			Debug.Log("######################## Unlock All(Levels) InApp Canceled ###########################");
		}

	}

	public void PurchaseSuccessful(string Id)
	{

		if (Id.Equals (pelderixInApp.SKUS[0].ID))
		{
			ConsoliPELDERIXUtills.logScreen("Remove Ads In Apps Purchased Successfully");
			ConsoliPELDERIXUtills.removeAds();
			RemoveAdsButton.SetActive (false);
		}
		if (Id.Equals (pelderixInApp.SKUS[1].ID))
		{
			ConsoliPELDERIXUtills.logScreen("Unlock All(Levels) In Apps Purchased Successfully"); 
			// Sets progress to the level count, then reuses the selection setup, which hides the
			// unlock buttons and opens every level.
			PlayerPrefs.SetInt("unlockLevel",level.Length);
			level_selection_initaliztion();
		}
	}
#endregion
}
