/*
 * Runs the main menu. It shows one panel at a time (menu, level select, quit dialog, help) and
 * keeps the sound and music toggles in PlayerPrefs. Start writes default settings, finds the scene
 * objects, hides the panels that start closed and applies the stored settings. The UI buttons call
 * the public methods, and Update maps the Escape key onto the same panel changes through the Menu,
 * Map and Helping flags. Each level button stores its settings in PlayerPrefs for the gameplay
 * scene to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	public GameObject MenuPanel;
	public GameObject LevelPanel;
	public GameObject QuitPanel;
	GameObject SoundPlay;
	GameObject SoundStop;
	GameObject MusicPlay;
	GameObject MusicStop;
	GameObject HelpPanel;
	/// <summary>
	/// Update reads these three flags to choose what Escape does. Menu is false only while the quit
	/// dialog is open, Map is true while the level panel or the quit dialog is shown, and Helping
	/// is true while help is open.
	/// </summary>
	bool Menu = true;
	public AudioClip TapSound;
	public AudioClip TapSound2;
	bool Map;
	bool Helping;
	/// <summary>
	/// Sound holds the "Sound" key and is read once in Start. SoundEffect holds "Music", is
	/// refreshed every FixedUpdate and decides whether tap clips play.
	/// </summary>
	int Sound;
	int M;
	int SoundEffect;
	int BackFromLevel;
	
	// Use this for initialization
	void Start ()
	{
		// The defaults are written before the reads below, so on a first run both settings read as
		// 1.
		if (!PlayerPrefs.HasKey ("Music")) {
			PlayerPrefs.SetInt("Music", 1);
		}
		
		if (!PlayerPrefs.HasKey ("Sound")) {
			PlayerPrefs.SetInt("Sound", 1);
		}
		
		Time.timeScale = 1;
		AudioListener.volume = 1;
		// GameObject.Find returns only active objects, so these must be active when the scene
		// loads. They are hidden just below, and searching for them after that would return null.
		MenuPanel = GameObject.Find ("MenuPanel");
		LevelPanel = GameObject.Find ("LevelPanel");
		QuitPanel = GameObject.Find ("QuitPanel");
		SoundPlay = GameObject.Find ("SoundOn");
		SoundStop = GameObject.Find ("SoundOff");
		MusicPlay = GameObject.Find ("MusicOn");
		MusicStop = GameObject.Find ("MusicOff");
		HelpPanel = GameObject.Find ("Help");
		LevelPanel.SetActive (false);
		QuitPanel.SetActive (false);
		SoundStop.SetActive (false);
		MusicStop.SetActive (false);
		HelpPanel.SetActive (false);
		Sound = PlayerPrefs.GetInt ("Sound");
		SoundEffect = PlayerPrefs.GetInt ("Music");
		BackFromLevel = PlayerPrefs.GetInt ("BackFromLevel");

		
		// Only 0 and 1 are handled here. Any other stored value leaves the icons as they were set
		// above, with only the "on" icons showing.
		if (SoundEffect == 1) {
			MusicPlay.SetActive (true);
			MusicStop.SetActive (false);
		} else if (SoundEffect == 0) {
			MusicPlay.SetActive (false);
			MusicStop.SetActive (true);
		}
		
		if (Sound == 1) {
			SoundPlay.SetActive (true);
			SoundStop.SetActive (false);
			GetComponent<AudioSource> ().Play ();
		
		} else if (Sound == 0) {
			SoundPlay.SetActive (false);
			SoundStop.SetActive (true);
			GetComponent<AudioSource> ().Stop ();
		}

		// A stored 1 opens the level panel instead of the menu. OnBack and the Escape path in
		// Update reset the key to 0.
		if (BackFromLevel == 1) {
			MenuPanel.SetActive (false);
			LevelPanel.SetActive (true);
			Map = true;
		}
		
	}

	/// <summary>
	/// Re-reads "Music" every physics step so the icons and the tap sounds follow any change made
	/// elsewhere.
	/// </summary>
	void FixedUpdate ()
	{
		SoundEffect = PlayerPrefs.GetInt ("Music");
		if (SoundEffect == 1) {
			MusicPlay.SetActive (true);
			MusicStop.SetActive (false);
		} else {
			MusicPlay.SetActive (false);
			MusicStop.SetActive (true);
		}
	}
	// Update is called once per frame
	void Update ()
	{
		
		// The branches are tested in order. After OnQuit, Menu is false and Map is true, so Escape
		// takes the second branch and closes the quit dialog instead of reaching the third.
		if (Input.GetKeyDown (KeyCode.Escape) && Menu == true && Map == false && Helping == false) {
			MenuPanel.SetActive (false);
			QuitPanel.SetActive (true);
			Menu = false;
			Map = true;
		} else if (Input.GetKeyDown (KeyCode.Escape) && Menu == false) {
			QuitPanel.SetActive (false);
			MenuPanel.SetActive (true);
			Menu = true;
			Map = false;
		} else if (Input.GetKeyDown (KeyCode.Escape) && Map == true) {
			MenuPanel.SetActive (true);
			LevelPanel.SetActive (false);
			Map = false;
			Menu = true;
			PlayerPrefs.SetInt ("BackFromLevel", 0);
		}
			
		// This runs on the same key press as the chain above, whose first branch skips while help is
		// open, so Escape on the menu with help open only closes help.
		if (Input.GetKeyDown (KeyCode.Escape) && Helping == true && Menu == true) {
			HelpPanel.SetActive (false);
			Helping = false;

		}
		
	}

	public void OnPlay ()
	{
		// Tap clips follow the "Music" setting through SoundEffect, not the "Sound" setting.
		if (SoundEffect == 1) {

			GetComponent<AudioSource> ().PlayOneShot (TapSound);
		}
		MenuPanel.SetActive (false);
		LevelPanel.SetActive (true);
		Map = true;
	}
	


	public void OnQuit ()
	{
		if (SoundEffect == 1) {

			GetComponent<AudioSource> ().PlayOneShot (TapSound);
		}
		MenuPanel.SetActive (false);
		QuitPanel.SetActive (true);
		Menu = false;
		// Map is set true here too, as the back key does when it opens the quit dialog.
		Map = true;	}
	
	public void Yes ()
	{
		if (SoundEffect == 1) {

			GetComponent<AudioSource> ().PlayOneShot (TapSound);
		}
		Application.Quit ();
		
	}
	
	public void No ()
	{
		if (SoundEffect == 1) {

			GetComponent<AudioSource> ().PlayOneShot (TapSound);
		}
		QuitPanel.SetActive (false);
		MenuPanel.SetActive (true);
		Menu = true;
		Map = false;
	}

	public void OnHelp ()
	{
		HelpPanel.SetActive (true);
		Helping = true;


	}

	public void MoreGames ()
	{
		
		// Opens a fixed store page through the platform's URL handler.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void RateUs ()
	{
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.elite.sniper.clash");
	}

	public void HelpExit ()
	{
		HelpPanel.SetActive (false);
		Helping = false;
		
		
	}

	public void OnBack ()
	{
		if (SoundEffect == 1) {

			GetComponent<AudioSource> ().PlayOneShot (TapSound);
		}
		MenuPanel.SetActive (true);
		LevelPanel.SetActive (false);
		Map = false;
		PlayerPrefs.SetInt ("BackFromLevel", 0);
	}

	/// <summary>
	/// Despite the name, this switches the AudioSource off. It shows the off icon, stops playback
	/// and stores 0, which Start applies on the next load.
	/// </summary>
	public void SoundOn ()
	{
		SoundPlay.SetActive (false);
		SoundStop.SetActive (true);
		GetComponent<AudioSource> ().Stop ();
		PlayerPrefs.SetInt ("Sound", 0);
		
	}
	
	public void SoundOff ()
	{
		// Turns the AudioSource back on and stores 1, reversing SoundOn.
		SoundPlay.SetActive (true);
		SoundStop.SetActive (false);
		GetComponent<AudioSource> ().Play ();
		PlayerPrefs.SetInt ("Sound", 1);
		
	}

	public void MusicOn ()
	{
		// Only the icons and the stored value change here. FixedUpdate picks up the 0 on the next
		// physics step, and from then on tap clips are skipped.
		MusicPlay.SetActive (false);
		MusicStop.SetActive (true);
		PlayerPrefs.SetInt ("Music", 0);
		
		
	}
	
	public void MusicOff ()
	{
		MusicPlay.SetActive (true);
		MusicStop.SetActive (false);
		PlayerPrefs.SetInt ("Music", 1);
		
		
	}

	public void Level1 ()
	{
		if (SoundEffect == 1) {

			GetComponent<AudioSource> ().PlayOneShot (TapSound);
		}
		// All five levels load the same scene and differ only in the tap sound and the values
		// stored below.
		// LoadLevel does not switch scenes until the frame ends, so these writes land first and
		// the level can read them.
		Application.LoadLevel ("Level1");
		// TotalRivals rises from level to level: 10, 12, 13, 14 and 15. The damage and health
		// values are the same in all five levels.
		PlayerPrefs.SetInt ("TotalRivals", 10);
		PlayerPrefs.SetFloat ("HealthBarDamage", 0.1f);
		PlayerPrefs.SetInt ("HealthDamage", 10);
		PlayerPrefs.SetInt ("TotalHealth", 100);

		PlayerPrefs.SetInt ("Ali", 1);
	}

	public void Level2 ()
	{
		if (SoundEffect == 1) {

			GetComponent<AudioSource> ().PlayOneShot (TapSound);
		}
		Application.LoadLevel ("Level1");
		PlayerPrefs.SetInt ("TotalRivals", 12);
		PlayerPrefs.SetFloat ("HealthBarDamage", 0.1f);
		PlayerPrefs.SetInt ("HealthDamage", 10);
		PlayerPrefs.SetInt ("TotalHealth", 100);
		PlayerPrefs.SetInt ("Ali", 2);
	}

	public void Level3 ()
	{
		if (SoundEffect == 1) {

			// Levels 3 to 5 play the second tap clip instead of the first.
			GetComponent<AudioSource> ().PlayOneShot (TapSound2);
		}
		Application.LoadLevel ("Level1");
		PlayerPrefs.SetInt ("TotalRivals", 13);
		PlayerPrefs.SetFloat ("HealthBarDamage", 0.1f);
		PlayerPrefs.SetInt ("HealthDamage", 10);
		PlayerPrefs.SetInt ("TotalHealth", 100);
		PlayerPrefs.SetInt ("Ali", 3);
	}
	public void Level4 ()
	{
		if (SoundEffect == 1) {

			GetComponent<AudioSource> ().PlayOneShot (TapSound2);
		}
		Application.LoadLevel ("Level1");
		PlayerPrefs.SetInt ("TotalRivals", 14);
		PlayerPrefs.SetFloat ("HealthBarDamage", 0.1f);
		PlayerPrefs.SetInt ("HealthDamage", 10);
		PlayerPrefs.SetInt ("TotalHealth", 100);
		PlayerPrefs.SetInt ("Ali", 4);
	}

	public void Level5 ()
	{
		if (SoundEffect == 1) {

			GetComponent<AudioSource> ().PlayOneShot (TapSound2);
		}
		Application.LoadLevel ("Level1");
		PlayerPrefs.SetInt ("TotalRivals", 15);
		PlayerPrefs.SetFloat ("HealthBarDamage", 0.1f);
		PlayerPrefs.SetInt ("HealthDamage", 10);
		PlayerPrefs.SetInt ("TotalHealth", 100);
		PlayerPrefs.SetInt ("Ali", 5);
	}


}
