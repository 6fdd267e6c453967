/*
 * Runs the in-game interface: it restores the audio setting, applies the chosen tiger skin, counts
 * survived days in PlayerPrefs, and steps through a tutorial whose progress is saved under the
 * tutorial key. Button handlers pause and resume by setting Time.timeScale, load scenes, and show
 * the objective, task and game-over panels while telling AdsManager which page is reached. Update
 * consumes GameManager's AttackBtnBool to lock the touch attack button for half a second and
 * animates the objective panel open or closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using ControlFreak2;

public class InGameUIManager : MonoBehaviour
{
	public MeterManager MtrManagerScript;
	public ControlFreak2.TouchButton TouchBtnScript;

	public GameObject TouchBtnImg;

	public Image ObjectiveImg;
	public GameObject ObjBtn;

	public GameObject GameTaskShowPanel, ObjDonePanel;

	public GameObject ControlsPanel, GameOverPanel, LoadingPanel, PausePanel;


	public ObjectiveManager ObjManagerScript; //Counts the animals that the player kills.

	public string GameSceneName; //Names of Scenes

	public AudioClip SelectAudio, CloseAudio; //Audio for UI Buttons
	public AudioSource BtnAudioSource, BgAudioSource; //Audio sources
	public bool ObjBool;
	public Sprite AudioOff, AudioOn;
	public Image AudioBtnImg;
	public Image ObjectivePanel;
	public AudioListener AudioLster;
	public Material[] TigerSkinMats = new Material[10];
	public SkinnedMeshRenderer PlayerMesh;
	int TutorialNum;
	public Text SurvivedDaysTxt, KillsTxt, TotalMeatTxt, TutorialTxt;

	public GameObject TutorialPanel;

	/// <summary>
	/// Tutorial highlights: each of steps 2 to 12 shows its own H object and hides the one before,
	/// and step 13 hides H12.
	/// </summary>
	public GameObject H2, H3, H4, H5, H6, H7, H8, H9, H10, H11, H12;

	void Start ()
	{
		// Audio 1 shows the on sprite with full volume and 2 the reverse, as AudioBtn sets them.
		if (PlayerPrefs.GetInt ("Audio") == 1) {
			AudioBtnImg.sprite = AudioOn;
			BtnAudioSource.volume = 1;
			BgAudioSource.volume = 1;
		} else if(PlayerPrefs.GetInt ("Audio") == 2){
			AudioBtnImg.sprite = AudioOff;
			BtnAudioSource.volume = 0;
			BgAudioSource.volume = 0;
		}

		TigerSkin ();
		UpdateDays ();
		// On first run the key is absent, so the tutorial starts at step 1 and no banner is shown;
		// later runs skip the tutorial and show the banner.
		if (!PlayerPrefs.HasKey ("tutorial")) {
			PlayerPrefs.SetInt ("tutorial", 1);
			TutorialFunc ();
			Debug.Log ("Tutorial NotDone");
		} else {
			Debug.Log ("Tutorial Done");
			AdsManager.Instance.ShowBanner ();
		}
		AdsManager.Instance.SetStatus (ReachedPage.InGame);
		Debug.Log (PlayerPrefs.GetInt ("Audio"));
	}

	public void TutorialFunc()
	{
		// Plays the saved step; TutSwitchFunc then saves that step plus one, so a saved 1 shows
		// the welcome text and leaves 2.
		TutorialNum = PlayerPrefs.GetInt ("tutorial");
		TutSwitchFunc (TutorialNum);
	}

	public void TutSwitchFunc(int n)
	{
		// Any n outside 1 to 13 hits default and changes no UI, yet the saved counter still
		// advances.
		switch (n) {
		
		case 1:
			TutorialPanel.SetActive (true);
			ControlsPanel.SetActive (false);
			TutorialTxt.text = "Welcome to Tiger Simulator 3D";
			break;
		case 2:
			TutorialTxt.text = "Tap to Attack";
			H2.SetActive (true);
			break;
		case 3:
			TutorialTxt.text = "Tap to Eat/Drink";
			H2.SetActive (false);
			H3.SetActive (true);
			break;
		case 4:
			TutorialTxt.text = "Tap to Run Faster";
			H3.SetActive (false);
			H4.SetActive (true);
			break;
		case 5:
			TutorialTxt.text = "Tap to Jump";
			H4.SetActive (false);
			H5.SetActive (true);
			break;
		case 6:
			TutorialTxt.text = "Control your D-pad to move around";
			H5.SetActive (false);
			H6.SetActive (true);
			break;
		case 7:
			TutorialTxt.text = "This is your Map, it will help you to locate your prey";
			H6.SetActive (false);
			H7.SetActive (true);
			break;
		case 8:
			TutorialTxt.text = "Maintain your Health to survive for more number of days";
			H7.SetActive (false);
			H8.SetActive (true);
			break;
		case 9:
			TutorialTxt.text = "Maintain your stamina";
			H8.SetActive (false);
			H9.SetActive (true);
			break;
		case 10:
			TutorialTxt.text = "Maintain your food level";
			H9.SetActive (false);
			H10.SetActive (true);
			break;
		case 11:
			TutorialTxt.text = "Maintain your water level";
			H10.SetActive (false);
			H11.SetActive (true);
			break;
		case 12:
			TutorialTxt.text = "Check your objectives here";
			H11.SetActive (false);
			H12.SetActive (true);
			AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);
			break;
		case 13:
			GameManager.instance.StopMtrsBool = true;
			TutorialPanel.SetActive (false);
			ControlsPanel.SetActive (true);
			TutorialTxt.text = "Thank You";
			Time.timeScale = 1;
			H12.SetActive (false);
			Debug.Log ("Tutorial Done");
			Invoke ("CallBannerAd", 5f);
			Invoke ("MakeInGame", 3f);
			break;
		default:
			break;
		}
		Debug.Log ("Thank You");
		// TutorialNum comes from TutorialFunc, so calling this directly with a different n still
		// saves the old TutorialNum plus one.
		TutorialNum++;
		PlayerPrefs.SetInt ("tutorial", TutorialNum);
		PlayerPrefs.Save ();
		Debug.Log ("TUTORIAL NUMBER " + PlayerPrefs.GetInt ("tutorial"));
	}

	public void CallBannerAd()
	{
		AdsManager.Instance.ShowBanner ();
	}

	public void UpdateDays()
	{
		// Adds a day per call and reschedules itself every 300 seconds of scaled time; Start calls
		// it once, so a load already counts a day: 0 becomes 1, then 2 five minutes later.
		int days = PlayerPrefs.GetInt ("days");
		days += 1;
		PlayerPrefs.SetInt ("days", days);
		PlayerPrefs.Save ();
		Invoke ("UpdateDays", 300f);
	}


	public void PauseBtn()
	{
		Debug.Log ("PAUSE BUTTON");
		ControlsPanel.SetActive (false);
		PausePanel.SetActive (true);
		// Freezing timeScale also halts the deltaTime-driven timers here and pending Invoke calls
		// such as UpdateDays.
		Time.timeScale = 0;
	}

	public void AudioBtn()
	{
		// Toggles between 1 and 2; a missing key reads as 0, matches neither branch, and only
		// saves.
		if (PlayerPrefs.GetInt ("Audio") == 1) {
			PlayerPrefs.SetInt ("Audio", 2);
			AudioBtnImg.sprite = AudioOff;
			BtnAudioSource.volume = 0;
			BgAudioSource.volume = 0;
		} else if (PlayerPrefs.GetInt ("Audio") == 2) {
			PlayerPrefs.SetInt ("Audio", 1);
			AudioBtnImg.sprite = AudioOn;
			BtnAudioSource.volume = 1;
			BgAudioSource.volume = 1;
		}
		PlayerPrefs.Save ();
	}

	public void HomeBtn()
	{
		AdsManager.Instance.DestroyBanner ();
		// Time.timeScale is global and survives scene loads, so it is reset before leaving a
		// paused game.
		Time.timeScale = 1;
		ControlsPanel.SetActive (false);
		PausePanel.SetActive (false);
		LoadingPanel.SetActive (true);
		StartCoroutine(PlayAction());
		// The async load does not finish within this call, so the skin number is set before the
		// new scene runs.
		GameManager.instance.TigerSkinNum = GlobalVariables.CurrentTigerSelected;
	}

	IEnumerator PlayAction()
	{
		AsyncOperation async = SceneManager.LoadSceneAsync (GameSceneName);
		yield return async;
		Debug.Log ("Loading complete _ GameSceneName " + GameSceneName);
	}

	public void RestartBtn()
	{
		AdsManager.Instance.DestroyBanner ();
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		LoadingPanel.SetActive (true);
		SceneManager.LoadScene ("TigerScene 2");
	}

	public void ResumeBtn()
	{
		BtnAudioSource.clip = SelectAudio;
		BtnAudioSource.Play ();
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		ControlsPanel.SetActive (true);
	}


	public void GameEndFunction()
	{
		Debug.Log ("fail");
		AdsManager.Instance.ShowUnityNoNSkipAd ();
		ControlsPanel.SetActive (false);
		GameOverPanel.SetActive (true);
		// Days come from PlayerPrefs and kills from GameManager, and the meat total shows the
		// saved TotalCoins value.
		SurvivedDaysTxt.text = "" + PlayerPrefs.GetInt ("days");
		KillsTxt.text = "" + GameManager.instance.KilledCount;
		TotalMeatTxt.text = "" + PlayerPrefs.GetInt ("TotalCoins");

		AdsManager.Instance.DestroyBanner ();
	}

	public void EatButton()
	{
		Debug.Log("EAT BUTTON");
	}

	public void ObjectiveBtn()
	{
		if (ObjBool == false) {
			ObjBool = true;
		} else if (ObjBool == true) {
			ObjBool = false;
		}
	}

	void Update()
	{
		// The flag is cleared as it is read, so each attack press starts one 0.5-second lockout of
		// the touch button with an overlay image shown.
		if (GameManager.instance.AttackBtnBool == true) {
			GameManager.instance.AttackBtnBool = false;
			TouchBtnScript.enabled = false;
			TouchBtnImg.SetActive (true);
			timerBool = true;
			timerLmt = 0.5f;
		}

		if (timerBool) {
			if (timerLmt <= 0) {
				timerBool = false;
				timerLmt = 0.5f;
					TouchBtnScript.enabled = true;
					TouchBtnImg.SetActive (false);
			} else {
				timerLmt -= Time.deltaTime;
			}
		}

		if (ObjBool == true) {
			if (ObjectiveImg.fillAmount != 1) {
				// Steps by 0.2 per frame, so opening takes five frames; fillAmount is clamped to
				// 0..1, so rounding overshoot still lands on exactly 1 or 0 for the equality
				// checks.
				ObjectiveImg.fillAmount += 2f * 0.1f;
			} else {
				ObjBtn.SetActive (false);
			}
		} else if (ObjBool == false) {
			if (ObjectiveImg.fillAmount != 0) {
				ObjectiveImg.fillAmount -= 2f * 0.1f;
			} else {
				ObjBtn.SetActive (true);
			}
		}
	}

	public void TigerSkin()
	{
		// GlobalVariables.CurrentTigerSelected indexes TigerSkinMats, so it must be below that
		// array's length.
		PlayerMesh.material = TigerSkinMats [GlobalVariables.CurrentTigerSelected];
	}

	public void ObjDoneFunc()
	{
		GameManager.instance.StopMtrsBool = false;
		ControlsPanel.SetActive (false);
		ObjDonePanel.SetActive (true);
		AdsManager.Instance.ShowUnityNoNSkipAd ();
		AdsManager.Instance.DestroyBanner ();
	}

	public void MakeInGame()
	{
		AdsManager.Instance.SetStatus (ReachedPage.InGame);
	}

	public void ObjClose()
	{
		ObjDonePanel.SetActive (false);
		// Invoke uses scaled time, so the task panel appears 3.1 seconds later only while time
		// runs.
		Invoke ("TaskShow", 3.1f);
	}

	public void TaskShow()
	{
		AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);
		GameTaskShowPanel.SetActive (true);
		ControlsPanel.SetActive (false);
	}

	public void CloseTask()
	{
		// The banner call is skipped when no AdsManager instance exists; then animals respawn and
		// meters refill before play resumes.
		if(AdsManager.Instance)
		AdsManager.Instance.ShowBanner ();
		MakeInGame ();
		Time.timeScale = 1;
		ObjManagerScript.AnimalRespawn ();
		GameTaskShowPanel.SetActive (false);
		ControlsPanel.SetActive (true);
		MtrManagerScript.MtrRefill ();
	}

	public float timerLmt = 0.5f;
	bool timerBool;
}
