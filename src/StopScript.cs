/*
 * Drives the main scene. Start shows the start panel with the object's Animator, its AudioSource
 * and camera orbiting switched off, and PlayButtonClicked enables orbiting and shows the
 * main-camera panel and banner ads. SwitchCamera moves to one animal camera, disabling the
 * Animator, changing background music and voicing a clip. SwitchToMainCamera comes back,
 * re-enabling the Animator and sound and parking every animal camera. Update maps Escape to
 * closing an interstitial, opening the exit panel, reloading scene 0 or returning to the main
 * camera, depending on isplaybtnclicked and isboatmoving.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopScript : MonoBehaviour {
	public AudioClip[] animalsName;
	/// <summary>
	/// cam[0] is the main camera and cam[1] onward are animal cameras; camtransform[0] is the pose
	/// they are parked at.
	/// </summary>
	public Camera[] cam;
	public Text animalNameTxt;
	public GameObject mcPanel, ocPanel, startPanel, MoreAppsIcon, bgmusic, exitPanel;
	Animator trainAnim;
	public Animator mCamera;
	public Transform[] camtransform;
	public Transform camBackTarget;
	public AudioClip[] animalsTxtNameSound;
	public bool exited;

	private bool isplaybtnclicked = false;
	private bool isboatmoving = false;
	private int soundCounter = 0;

	private bool camBack = false;
	private int camint;
	private int activeCamIndex;
    private string[] animalsNameString;
	private bool translated;

	public GameObject bannerAds;

	/// <summary>
	/// Static, so other scripts can set exitapp to request the exit panel, and both keep their
	/// values across scene reloads.
	/// </summary>
	public static bool backpressed = false, exitapp = false;
	void Start () {
		// Runs first so animalsNameString and translated are set before any camera switch reads
		// them.
		Differentlanguage ();
		mCamera.enabled = false;														//Disable MouseRotation
		mCamera.gameObject.GetComponent<MouseRotating>().enabled = false;				//Disable MouseRotation
		isplaybtnclicked = false;
		isboatmoving = false;
		trainAnim = this.gameObject.GetComponent<Animator> ();							//Getting Train Animator
		trainAnim.enabled = false;
		this.GetComponent<AudioSource> ().Stop ();										//Stop Boat Sound
		startPanel.SetActive (true);													//StartPanel
		mcPanel.SetActive (false);														//MainCameraPanel
		ocPanel.SetActive (false);														//OtherCameraPanel
		this.transform.GetComponent<Animator> ().enabled = false;
		isplaybtnclicked = false;
		FlurryAnalytics.Instance ().LogEvent ("App Launched");
	}

	void Update () {
		stopAudio ();
		// Escape on the start screen: if ButtonIconScript reports an interstitial showing,
		// startPanel is hidden and the ad is reported closed through MoreAppsIcon; otherwise the
		// exit panel is requested below.
		if (Input.GetKeyDown (KeyCode.Escape) && !isplaybtnclicked) {
					if (ButtonIconScript.interstitialAdsShowing) {
							backpressed = true;
							startPanel.SetActive (false);
							MoreAppsIcon.GetComponent<ButtonIconScript> ().InterstialAdClickedOrClosed (false);
					} else {
							exitapp= true;
					}
		} else if (isplaybtnclicked && isboatmoving && Input.GetKeyDown (KeyCode.Escape)) {
				Application.LoadLevel (0);
		} else if (isplaybtnclicked && !isboatmoving && Input.GetKeyDown (KeyCode.Escape)) {
				SwitchToMainCamera ();
		}
		// Handled whether set above or elsewhere; exited keeps repeat requests from reopening the
		// panel until ExitNo resets it.
		if (exitapp) {
				exitapp = false;
				backpressed = false;
				if (!exited) {
						exited = true;
						exitPanel.SetActive (true);
						startPanel.SetActive (true);
						mcPanel.SetActive (false);
						ocPanel.SetActive (false);
				}
		}
	}

	/// <summary>
	/// Does not enable the Animator; isboatmoving stays false until SwitchToMainCamera runs.
	/// </summary>
	public void PlayButtonClicked(){
		isplaybtnclicked = true;
		mCamera.enabled = true;																//Enable MouseRotation
		mCamera.gameObject.GetComponent<MouseRotating>().enabled = true;					//Enable MouseRotation
		startPanel.SetActive (false);
		mcPanel.SetActive (true);
		ocPanel.SetActive (false);
		MoreAppsIcon.SetActive (false);
		FlurryAnalytics.Instance ().LogEvent ("Play Button Clicked");
		bannerAds.SetActive(true);
		bannerAds.GetComponent<BannerAdsScript>().DisplayBannerAds();
	}
	
	public void SwitchCamera (int c){
		// Starts at 1 because cam[0] is the main camera; a c outside 1..cam.Length-1 matches
		// nothing, so every animal camera is turned off and cam[0] is left as it was.
		for (int i = 1; i < cam.Length; i++) {
			if (c == i) {
				cam[0].gameObject.SetActive(false);											//Main Camera Disabled
				cam[i].gameObject.SetActive(true);											//Selected Camera Enable
				cam[i].gameObject.GetComponent<CameraTargetScript>().enabled = true;
				trainAnim.enabled = false;													//Train Animator Disabled
				this.GetComponent<AudioSource>().Stop();
				bgmusic.transform.GetComponent<BackgroundMusic>().ChangeBGSound(1);
				// playAudio plays animalsName[soundCounter]: camera i shows the animal of clip i-1.
				soundCounter = i-1;
				playAudio();
				// animalsNameString has an empty slot 0, so camera index i reads caption i
				// directly.
				animalNameTxt.text = animalsNameString[i];
				activeCamIndex = i;
				mcPanel.SetActive(false);
				ocPanel.SetActive(true);
				isboatmoving = false;
				camint=i;
			} else {
				cam[i].gameObject.SetActive(false);
			}											
		}
		
	}
	
	public void SwitchToMainCamera(){
		// Every animal camera is disabled, its CameraTargetScript turned off and its transform
		// reset to camtransform[0], so the next SwitchCamera starts from that pose.
		for (int i = 0; i < cam.Length; i++) {
			if (i == 0) {
				cam[0].gameObject.SetActive(true);											//Main Camera Enable
				trainAnim.enabled = true;													//Train Animator Enabled
				this.GetComponent<AudioSource>().Play();
				bgmusic.transform.GetComponent<BackgroundMusic>().ChangeBGSound(0);
				mcPanel.SetActive(true);
				ocPanel.SetActive(false);
				isboatmoving = true;
				// activeCamIndex 0 marks the main camera.
				activeCamIndex=i;
			} else {
				cam[i].gameObject.SetActive(false);
				cam[i].gameObject.GetComponent<CameraTargetScript>().enabled = false;
				cam[i].gameObject.transform.position = camtransform[0].position;
				cam[i].gameObject.transform.rotation = camtransform[0].rotation;
			}								
		}
	}

	public void playAudio(){
		// translated is true for every listed non-English language, so these clips play only in
		// the default case; a skipped call leaves soundCounter unchanged.
		if(GetComponent<AudioSource>() && !GetComponent<AudioSource>().isPlaying && !translated){
			GetComponent<AudioSource>().PlayOneShot(animalsName[soundCounter]);
			// Advance with wrap: with 6 clips, SwitchCamera(3) sets soundCounter to 2, plays clip
			// 2 and leaves 3; after clip 5 it returns to 0.
			if(soundCounter < animalsName.Length-1){
				soundCounter++;
			}else{
				soundCounter = 0;
			}
		}
	}
	
	private void stopAudio(){
		if(GetComponent<AudioSource>() && !GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Stop();
		}
	}
	
	public void MCBackButtonClicked(){
		Application.LoadLevel (0);
	}
	
	public void PlayAnimalNameSound(){
		// Only on an animal camera; SwitchToMainCamera sets activeCamIndex to 0.
		if(GetComponent<AudioSource>() && !GetComponent<AudioSource>().isPlaying && !isboatmoving && !translated){
			// Camera i plays clip i-1, e.g. camera 2 plays clip 1.
			GetComponent<AudioSource>().PlayOneShot(animalsName[activeCamIndex-1]);
		}
	}

	public void ExitYes(){
		Application.Quit();
	}

	public void ExitNo(){
		// Clearing exited lets the next Escape open the exit panel again.
		exited = false;
		exitPanel.SetActive (false);
	}

	public void Differentlanguage(){
		switch (Application.systemLanguage.ToString())
        {
            case "French":
                // Every array has seven entries with slot 0 unused, so cam may hold at most six
                // animal cameras for the caption lookup in SwitchCamera to stay in range.
                animalsNameString = new string[] { string.Empty, "Lapin", "Cheval", "Vache", "Porc", "Canard", "Mouton" };
			    translated = true;
                break;
            case "Spanish":
                animalsNameString = new string[] { string.Empty, "Conejo", "Caballo", "Vaca", "Cerdo", "Pato", "Ovejas" };
			    translated = true;
                break;
            case "Chinese":
                animalsNameString = new string[] { string.Empty, "兔子", "匹马", "牛", "猪八戒", "鸭子", "羊" };
			    translated = true;
                break;
            case "Japanese":
                animalsNameString = new string[] { string.Empty, "うさぎ", "馬", "牛", "豚", "ダック", "羊" };
			    translated = true;
                break;
            case "Korean":
                animalsNameString = new string[] { string.Empty, "토끼", "말", "암소", "돼지", "오리", "양을" };
			    translated = true;
                break;
            case "German":
                animalsNameString = new string[] { string.Empty, "Rabbit", "Pferd", "Kuh", "Schwein", "Ente", "Schaf" };
			    translated = true;
                break;
            case "Italian":
                animalsNameString = new string[] { string.Empty, "Rabbit", "Cavallo", "Mucca", "Pig", "dell'anatra", "Pecora" };
			    translated = true;
                break;
            case "Portuguese":
                animalsNameString = new string[] { string.Empty, "Rabbit", "Cavalo", "vaca", "porco", "Pato", "Ovelha" };
			    translated = true;
                break;
            case "Danish":
                animalsNameString = new string[] { string.Empty, "Kanin", "Hest", "Cow", "Pigs", "Duck", "Får" };
			translated = true;
                break;
            case "Greek":
                animalsNameString = new string[] { string.Empty, "Κουνέλι", "άλογο", "αγελάδα", "Γουρούνι", "πάπια", "πρόβατα" };
			    translated = true;
                break;
            case "Indonesian":
                animalsNameString = new string[] { string.Empty, "Kelinci", "Kuda", "Sapi", "Babi", "Bebek", "Domba" };
			    translated = true;
                break;
            case "Norwegian":
                animalsNameString = new string[] { string.Empty, "Rabbit", "Horse", "Kua", "Gris", "Anda", "Sauene" };
			    translated = true;
                break;
            case "Russian":
                animalsNameString = new string[] { string.Empty, "Кролик", "Лошадь", "Корова", "Свинья", "Утка", "Овцы" };
			    translated = true;
                break;
	        case "Swedish":
                animalsNameString = new string[] { string.Empty, "Kanin", "Häst", "Ko", "Pig", "Anka", "Får" };
			    translated = true;
                break;
            case "Turkish":
                animalsNameString = new string[] { string.Empty, "Tavşan", "Atin", "İnek", "Domuz", "Ördek", "Koyun" };
			    translated = true;
                break;
            case "Vietnamese":
                animalsNameString = new string[] { string.Empty, "Rabbit", "Ngựa", "bò", "lợn", "vịt", "cừu" };
			    translated = true;
                break;
			default:
                // Default keeps translated false, the only branch that lets animal clips play.
                animalsNameString = new string[] { string.Empty, "Rabbit", "Horse", "Cow", "Pig", "Duck", "Sheep" };
			    translated = false;
                break;
		}
	}
}
