/*
 * Drives the weapon-select, level-select and store panels by playing shared legacy animation clips
 * forwards or backwards. The panel is chosen from MenuScript.selectedScene and
 * MenuScript.isStoryMode. Each transition starts moving one panel at once and, after a short
 * coroutine delay, slides the next one in, so panels move in sequence. isStoreOpen decides whether
 * the back button closes the store or returns to weapon selection. Play maps a level number to a
 * scene name and loads it asynchronously behind a loading bar. Ads are set up in Awake and shown
 * on start, on Escape and on selection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionHandler : MonoBehaviour {
	public GameObject sniperSliderScript;
	public GameObject assaultSliderScript;
	public GameObject sniperSelectionBg;
	public GameObject assaultSelectionBg;
	public GameObject sniperLevelSelectionBg;
	public GameObject assaultLevelSelectionBg;
	public GameObject storyLevelSelectionBg;
	public GameObject missionSelectionBg;
	public AudioClip buttonSound;
	public AudioSource soundAS;
	/// <summary>
	/// Shared by every transition. Each method reassigns it before indexing clips, so a coroutine
	/// that runs later replaces whatever a button handler stored.
	/// </summary>
	Animation anim;

	public GameObject SelectionBackbutton;
	public GameObject LevelSelectionBackButton;
	public GameObject storeButonLevelSelection;
	public GameObject BackButonStoreLevelSelection;
	public GameObject storeBg;
	public GameObject storeBgBackButton;
	public Image loadingBarImage;
	public GameObject loadingImage;
	/// <summary>
	/// True while the store panel is shown; BackButtonPressed and StoreButtonPressedLevelSelection
	/// branch on it.
	/// </summary>
	bool isStoreOpen;
	[SerializeField]
	int test;
	/// <summary>
	/// Ads are set up and interstitials preloaded in Awake so they exist before Start asks to show
	/// the start interstitial.
	/// </summary>
	void Awake()
	{

		AGameUtils.initAnalytics ();

		MoPubAds.initBanner(MoPubAds._bannerAdUnitId,MoPubAdPosition.TopLeft);

		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);

	}
	
	void Start () {

		// The bar starts empty; AsynchronousLoad fills it in steps of 0.03 per frame.
		loadingBarImage.GetComponent<Image>().fillAmount=0;
		loadingImage.SetActive(false);
		isStoreOpen=false;
		storeButonLevelSelection.SetActive(false);


		// The start interstitial is skipped while Constants.gameComplete is set.
		if(!Constants.gameComplete)
		{
			Debug.Log("game complete here");
		  MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		}
		MoPubAds.showBanner();
	
	}
	void Update () {



		if (Input.GetKeyDown (KeyCode.Escape)) {
		
			MoPubAds.showAd(MoPubAds._interstitialOnExit);
		
		}
		Debug.Log(MenuScript.selectedScene);
		Debug.Log(MenuScript.isStoryMode);
	}
	
	/// <summary>
	/// Slides the weapon panel left with the forward clip and its back button out with the reversed
	/// clip. waitForAnimationComplete then brings in the level panel. The selection interstitial is
	/// shown whatever the scene.
	/// </summary>
	public void NextButtonWeaponSelectionPressed()
	{
		storeButonLevelSelection.SetActive(true);
		Debug.Log("hi next button pressed");
		if(MenuScript.selectedScene=="sniper" || MenuScript.selectedScene=="assault")
		{
			if(PlayerPrefs.GetInt(Constants.soundOn) == 1){

				soundAS.clip=buttonSound;

				soundAS.Play();}
		if(MenuScript.selectedScene=="assault"){
			anim=assaultSelectionBg.GetComponent<Animation>();
			// k is set to 1 here and to 0 in waitForBackButtonPress; ButtonClicked is set in both.
			assaultSliderScript.GetComponent<SliderMenu>().k=1;
			assaultSliderScript.GetComponent<SliderMenu>().ButtonClicked=true;}
			if(MenuScript.selectedScene=="sniper"){
			anim=sniperSelectionBg.GetComponent<Animation>();
			sniperSliderScript.GetComponent<SliderMenu>().k=1;
			sniperSliderScript.GetComponent<SliderMenu>().ButtonClicked=true;}
			anim["GenericAnimCentretoLeft"].speed=1;
			anim.Play("GenericAnimCentretoLeft");

			anim=SelectionBackbutton.GetComponent<Animation>();
			// A negative speed alone would start at time 0 and finish at once, so time is moved to
			// the clip's end first and the clip plays backwards to its start.
			anim["GenericBackButtonAnimationLeft"].speed=-1;
			anim["GenericBackButtonAnimationLeft"].time=anim["GenericBackButtonAnimationLeft"].length;
			anim.Play("GenericBackButtonAnimationLeft");
			if( MenuScript.selectedScene=="assault" && MenuScript.isStoryMode)
			{
				anim=storeBgBackButton.GetComponent<Animation>();
				anim["GenericBackButtonAnimationLeft"].speed=-1;
				anim["GenericBackButtonAnimationLeft"].time=anim["GenericBackButtonAnimationLeft"].length;
				anim.Play("GenericBackButtonAnimationLeft");
			}
			StartCoroutine(waitForAnimationComplete());
		}
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
	}
	/// <summary>
	/// After 0.2 s this picks the level panel: assault outside story mode, sniper, or the story
	/// panel for assault in story mode. It slides that panel and the level back button in with
	/// forward clips.
	/// </summary>
	IEnumerator waitForAnimationComplete()
	{

		yield return new WaitForSeconds(0.2f);
		if(MenuScript.selectedScene=="sniper" || MenuScript.selectedScene=="assault")
		{
			if(MenuScript.selectedScene=="assault" && !MenuScript.isStoryMode){
				anim=assaultLevelSelectionBg.GetComponent<Animation>();}
			if(MenuScript.selectedScene=="sniper"){
				anim=sniperLevelSelectionBg.GetComponent<Animation>();}
			if( MenuScript.selectedScene=="assault" && MenuScript.isStoryMode)
			{
				anim=storyLevelSelectionBg.GetComponent<Animation>();
			}
			anim["GenericAnimLeft"].speed=1;
			anim.Play("GenericAnimLeft");

			anim=LevelSelectionBackButton.GetComponent<Animation>();
			anim["GenericBackButtonAnimationLeft"].speed=1;
			anim.Play("GenericBackButtonAnimationLeft");
		}
	
	}

	/// <summary>
	/// With the store closed, this reverses the level panel and its back button, then
	/// waitForBackButtonPress brings weapon selection back. With the store open, it reverses the
	/// store panel and its back button, then waitForBackStoreButtonPress brings the level panel
	/// back.
	/// </summary>
	public void BackButtonPressed()
	{
		if (!isStoreOpen) {

						storeButonLevelSelection.SetActive(false);
						if (MenuScript.selectedScene == "sniper" || MenuScript.selectedScene == "assault") {
								if (PlayerPrefs.GetInt (Constants.soundOn) == 1) {
				
										soundAS.clip = buttonSound;
				
										soundAS.Play ();
								}
								if (MenuScript.selectedScene == "assault" && !MenuScript.isStoryMode) {
										anim = assaultLevelSelectionBg.GetComponent<Animation> ();
								}
								if (MenuScript.selectedScene == "sniper") {
										anim = sniperLevelSelectionBg.GetComponent<Animation> ();
								}
								if (MenuScript.selectedScene == "assault" && MenuScript.isStoryMode) {
										anim = storyLevelSelectionBg.GetComponent<Animation> ();
									Debug.Log("story mode ");
								}
								
								anim ["GenericAnimLeft"].speed = -1;
			
								anim ["GenericAnimLeft"].time = anim ["GenericAnimLeft"].length;

				
								anim.Play ("GenericAnimLeft");


								anim = LevelSelectionBackButton.GetComponent<Animation> ();
								anim ["GenericBackButtonAnimationLeft"].speed = -1;
				
								anim ["GenericBackButtonAnimationLeft"].time = anim ["GenericBackButtonAnimationLeft"].length;
				
								anim.Play ("GenericBackButtonAnimationLeft");
				
								StartCoroutine (waitForBackButtonPress ());
				
						}
				} else if (isStoreOpen) {
						isStoreOpen = false;
						anim = storeBg.GetComponent<Animation> ();
						anim ["GenericAnimLeft"].speed = -1;
		
						anim ["GenericAnimLeft"].time = anim ["GenericAnimLeft"].length;


						anim.Play ("GenericAnimLeft");

						anim = BackButonStoreLevelSelection.GetComponent<Animation> ();
						anim ["GenericBackButtonAnimationLeft"].speed = -1;
				
						anim ["GenericBackButtonAnimationLeft"].time = anim ["GenericBackButtonAnimationLeft"].length;
				
						anim.Play ("GenericBackButtonAnimationLeft");
						StartCoroutine (waitForBackStoreButtonPress ());
				}
	}
	
	
	/// <summary>
	/// Reverses GenericAnimCentretoLeft on the level panel, undoing the slide-away played when the
	/// store opened, and plays the level back button forwards.
	/// </summary>
	IEnumerator waitForBackStoreButtonPress()
	{
		yield return new WaitForSeconds(0.2f);
		if(MenuScript.selectedScene=="sniper" || MenuScript.selectedScene=="assault")
		{
			
			if(MenuScript.selectedScene=="assault" && !MenuScript.isStoryMode){
				anim=assaultLevelSelectionBg.GetComponent<Animation>();}
			if(MenuScript.selectedScene=="sniper"){
				anim=sniperLevelSelectionBg.GetComponent<Animation>();}

			if(MenuScript.selectedScene=="assault" && MenuScript.isStoryMode){
				anim=storyLevelSelectionBg.GetComponent<Animation>();
				Debug.Log("story mode ");}

			anim["GenericAnimCentretoLeft"].speed=-1;
			anim["GenericAnimCentretoLeft"].time=anim["GenericAnimCentretoLeft"].length;
			anim.Play("GenericAnimCentretoLeft");
		
			anim=LevelSelectionBackButton.GetComponent<Animation>();
			anim["GenericBackButtonAnimationLeft"].speed=1;
			anim.Play("GenericBackButtonAnimationLeft");
		}
		
	}
	/// <summary>
	/// Mirrors NextButtonWeaponSelectionPressed. It sets the slider's k to 0, reverses the weapon
	/// panel's centre-to-left slide and plays its back button forwards.
	/// </summary>
	IEnumerator waitForBackButtonPress()
	{
		yield return new WaitForSeconds(0.2f);
		if(MenuScript.selectedScene=="sniper" || MenuScript.selectedScene=="assault")
		{
			
			if(MenuScript.selectedScene=="assault"){
				anim=assaultSelectionBg.GetComponent<Animation>();
				assaultSliderScript.GetComponent<SliderMenu>().k=0;
				assaultSliderScript.GetComponent<SliderMenu>().ButtonClicked=true;}
			if(MenuScript.selectedScene=="sniper"){
				anim=sniperSelectionBg.GetComponent<Animation>();
				sniperSliderScript.GetComponent<SliderMenu>().k=0;
				sniperSliderScript.GetComponent<SliderMenu>().ButtonClicked=true;}
			anim["GenericAnimCentretoLeft"].speed=-1;
			anim["GenericAnimCentretoLeft"].time=anim["GenericAnimCentretoLeft"].length;
			anim.Play("GenericAnimCentretoLeft");
			anim=SelectionBackbutton.GetComponent<Animation>();
			anim["GenericBackButtonAnimationLeft"].speed=1;
			anim.Play("GenericBackButtonAnimationLeft");
		}
		
	}
	/// <summary>
	/// Does nothing while the store is open. Otherwise it slides the current level panel away and
	/// its back button out, then waitForStore opens the store after 0.3 s.
	/// </summary>
	public void StoreButtonPressedLevelSelection()
	{

		if (!isStoreOpen) {
			isStoreOpen = true;
			if (MenuScript.selectedScene == "assault" && !MenuScript.isStoryMode) {

					anim = assaultLevelSelectionBg.GetComponent<Animation> ();
			}
			if (MenuScript.selectedScene == "sniper" && !MenuScript.isStoryMode) {

				anim = sniperLevelSelectionBg.GetComponent<Animation> ();
			}
			if (MenuScript.isStoryMode && MenuScript.selectedScene == "assault") {
				anim = storyLevelSelectionBg.GetComponent<Animation> ();
			}
			
			anim ["GenericAnimCentretoLeft"].speed = 1;
		
			anim.Play ("GenericAnimCentretoLeft");
			
			
			anim = LevelSelectionBackButton.GetComponent<Animation> ();
			anim ["GenericBackButtonAnimationLeft"].speed = -1;
			
			anim ["GenericBackButtonAnimationLeft"].time = anim ["GenericBackButtonAnimationLeft"].length;
			
			anim.Play ("GenericBackButtonAnimationLeft");
			
			StartCoroutine (waitForStore ());
		}
	}
	
	IEnumerator waitForStore()
	{
		
		yield return new WaitForSeconds(0.3f);
		
		// Activated before its animation is played, because an inactive object's Animation would
		// not run.
		storeBg.SetActive (true);

		anim = storeBg.GetComponent<Animation> ();
		anim ["GenericAnimLeft"].speed = 1;
		
		
		
		anim.Play ("GenericAnimLeft");
		
		
		
		anim = BackButonStoreLevelSelection.GetComponent<Animation> ();
		
		anim ["GenericBackButtonAnimationLeft"].speed = 1;
		
		anim.Play ("GenericBackButtonAnimationLeft");
		
		
		
		
	}

	/// <summary>
	/// The scene name is the mode prefix plus the level, so sniper level 3 loads Sniper3. Story
	/// mode overrides assault with a fixed order: story level 1 loads Assault5, 2 loads Assault4, 3
	/// loads Assault2, 4 loads Assault3 and 5 loads Assault1.
	/// </summary>
	public void Play(int levelNumber)
	{
		Constants.Level = levelNumber;
		string scene = null;
		if(MenuScript.selectedScene=="sniper")
		{
			scene="Sniper"+Constants.Level;
		}
		if(MenuScript.selectedScene=="assault")
		{
			scene="Assault"+Constants.Level;
		}
	
		if(MenuScript.selectedScene=="assault" && MenuScript.isStoryMode)
		{
			if(Constants.Level==1)
			{
				scene="Assault"+5;
			}
			if(Constants.Level==2)
			{
				scene="Assault"+4;
			}
			if(Constants.Level==3)
			{
				scene="Assault"+2;
			}
			if(Constants.Level==4)
			{
				scene="Assault"+3;
			}
			if(Constants.Level==5)
			{
				scene="Assault"+1;
			}
		}
		StartCoroutine(AsynchronousLoad(scene));
		// The coroutine yields one frame before it starts loading, so the loading image set here
		// is drawn first.
		loadingImage.SetActive(true);
	}


	IEnumerator AsynchronousLoad (string scene)
	{
		yield return null;
		
		AsyncOperation ao = SceneManager.LoadSceneAsync(scene);
		// Activation is held back, so loading pauses at progress 0.9 until the check below lets it
		// finish.
		ao.allowSceneActivation = false;
		while (!ao.isDone)
		{
			if(loadingBarImage.GetComponent<Image>().fillAmount!=1)
			{
				// The bar fills at 0.03 per frame whatever the real progress. Image clamps
				// fillAmount to 1, so after about 34 frames it equals 1 and this branch stops
				// adding.
				loadingBarImage.GetComponent<Image>().fillAmount=loadingBarImage.GetComponent<Image>().fillAmount+0.03f;

			}
			     // Progress stops at 0.9 while activation is held back, so dividing by 0.9
			     // rescales it to the 0 to 1 range for the log.
			     float progress = Mathf.Clamp01(ao.progress / 0.9f);
				Debug.Log("Loading progress: " + (progress * 100) + "%");
			
			
			// The scene activates only after loading has paused at 0.9 and the bar has reached 1,
			// so the bar stays on screen for at least its fill time.
			if (ao.progress == 0.9f && loadingBarImage.GetComponent<Image>().fillAmount==1)
			{
				Debug.Log("Press a key to start");
				ao.allowSceneActivation = true;

			}
	
			test++;
			Debug.Log("test"+test);

			yield return null;
		}
	}


}
