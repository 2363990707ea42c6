/*
 * Runs the main menu scene. Awake adjusts the logo and buttons by aspect-ratio code and shows the
 * saved win, lose and tie counts for each difficulty. Button handlers open and close pop-ups and
 * play a click sound. Starting a game goes through player selection, difficulty (single player
 * only), registration, piece choice and a random first-turn draw, each writing to Connect3Static,
 * before Call_PressOnPlay saves the names and loads a scene. Facebook sharing either posts a fixed
 * banner or uploads a screenshot and posts the returned text; when logged out, it logs in first
 * and resumes through GFaceBook.OnUnitSpawn.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{
		/// <summary>
		/// Product identifier that Onremoveadd hands to SmartIAP for the ad-removal purchase.
		/// </summary>
		public const string REMOVE_ADD = "com.connect3pro.removeadd";
		/// <summary>
		/// The player-mode buttons swap these two objects: single player hides
		/// prev_double_player_name and shows double_player_name, and double player does the
		/// reverse.
		/// </summary>
		public GameObject prev_double_player_name;
		public GameObject double_player_name;
		public GameObject opponet_Text;
		/// <summary>
		/// Text objects holding the entered names. Piece choice, the first-turn draw and play all
		/// check that their text is non-empty.
		/// </summary>
		public GameObject Player1Name;
		public GameObject Player2Name;
		/// <summary>
		/// Status labels filled from PlayerPrefs keys of the same names, in Awake and again after a
		/// reset.
		/// </summary>
		public GameObject EasyWin;
		public GameObject EasyLose;
		public GameObject EasyTie;
		public GameObject MediumWin;
		public GameObject MediumLose;
		public GameObject MediumTie;
		public GameObject HardWin;
		public GameObject HardLose;
		public GameObject HardTie;
		public GameObject ProWin;
		public GameObject ProLose;
		public GameObject ProTie;
		public GameObject Logo;
		public GameObject Buttons;
		/// <summary>
		/// Text label that shows who won the first-turn draw.
		/// </summary>
		public GameObject WhosFirstTurn;
		public GameObject PlayerSelectionPopUp;
		public GameObject TweakPopUp;
		public GameObject DifficultyPopUp;
		public GameObject RegistrationPopUp;
		public GameObject StatusPopUp;
		public GameObject InsTructionPopUp;
		public GameObject ResetPopUp;
		public GameObject WhosTurnPopUp;
		public GameObject RemoveAdPopUp;
		/// <summary>
		/// audio plays the forward click on most presses and BackSound plays the closing click.
		/// Update sets both volumes from AllSound.
		/// </summary>
		public GameObject audio;
		public GameObject BackSound;
    

		/// <summary>
		/// Runs before Start on every menu load. It hides any banner ad, clears the result-pop-up
		/// flag and resets both per-session win tallies, so play from the menu starts at zero.
		/// </summary>
		void Awake ()
		{
		// A pending push flag opens the status pop-up once and is then cleared, so the next menu
		// load does not reopen it.
		if (PushStatic.appPushString) {
			StatusPopUp.SetActive(true);
			PushStatic.appPushString=false;
		}
		MmediaAd.Instance ().HideBannerAd ();
				Connect3Static.IsResultPopUpActive = false;
				Connect3Static.player1_won = 0;
				Connect3Static.player2_won = 0;
				// Every adjustment is relative to the transform values read here. For example,
				// with code 7 a logo scale of 1 becomes 0.75 and the logo moves up 70 units, while
				// the buttons are set to scale 90 and move down 30.
				Vector3 logoScale;
				Vector3 logoPosition;
				logoScale = Logo.transform.localScale;
				logoPosition = Logo.transform.localPosition;

				Vector3 buttonsPosition;
				buttonsPosition = Buttons.transform.localPosition;
				if (Connect3Static.aspectRatio == 7) {
						Logo.transform.localScale = new Vector3 (logoScale.x - .25f, logoScale.y - .25f, logoScale.z);
						Logo.transform.localPosition = new Vector3 (logoPosition.x, logoPosition.y + 70, logoPosition.z);
						Buttons.transform.localScale = new Vector3 (90, 90, 90);
						Buttons.transform.localPosition = new Vector3 (buttonsPosition.x, buttonsPosition.y - 30, buttonsPosition.z);
				}
				if (Connect3Static.aspectRatio == 6) {
						Logo.transform.localScale = new Vector3 (logoScale.x - .1f, logoScale.y - .1f, logoScale.z);
						Logo.transform.localPosition = new Vector3 (logoPosition.x, logoPosition.y + 10, logoPosition.z);
		
						Buttons.transform.localPosition = new Vector3 (buttonsPosition.x, buttonsPosition.y + 5, buttonsPosition.z);

				}
				if (Connect3Static.aspectRatio == 5) {
						
						Logo.transform.localScale = new Vector3 (logoScale.x + .15f, logoScale.y + .2f, logoScale.z);
						Logo.transform.localPosition = new Vector3 (logoPosition.x, logoPosition.y - 20, logoPosition.z);

				}
				else
				if (Connect3Static.aspectRatio == 6) {
	
					Logo.transform.localScale = new Vector3 (logoScale.x , logoScale.y , logoScale.z);
					
				}

				
				// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first run
				// shows all zeros.
				EasyWin.GetComponent<Text> ().text = PlayerPrefs.GetInt ("EasyWin").ToString ();
				EasyLose.GetComponent<Text> ().text = PlayerPrefs.GetInt ("EasyLose").ToString ();
				EasyTie.GetComponent<Text> ().text = PlayerPrefs.GetInt ("EasyTie").ToString ();
				MediumWin.GetComponent<Text> ().text = PlayerPrefs.GetInt ("MediumWin").ToString ();
				MediumTie.GetComponent<Text> ().text = PlayerPrefs.GetInt ("MediumTie").ToString ();
				MediumLose.GetComponent<Text> ().text = PlayerPrefs.GetInt ("MediumLose").ToString ();
				HardWin.GetComponent<Text> ().text = PlayerPrefs.GetInt ("HardWin").ToString ();
				HardLose.GetComponent<Text> ().text = PlayerPrefs.GetInt ("HardLose").ToString ();
				HardTie.GetComponent<Text> ().text = PlayerPrefs.GetInt ("HardTie").ToString ();
				ProWin.GetComponent<Text> ().text = PlayerPrefs.GetInt ("ProWin").ToString ();
				ProLose.GetComponent<Text> ().text = PlayerPrefs.GetInt ("ProLose").ToString ();
				ProTie.GetComponent<Text> ().text = PlayerPrefs.GetInt ("ProTie").ToString ();
		}

		// Use this for initialization
		void Start ()
		{
				// On first run this seeds the default names PLAYER1 and PLAYER2, which
				// Call_PressOnPlay later overwrites with the typed names.
				if (!PlayerPrefs.HasKey ("Player1_Name")) {
						PlayerPrefs.SetString ("Player1_Name", "PLAYER1");
				}
				else if (PlayerPrefs.HasKey ("Player1_Name")) {

						PlayerPrefs.SetString ("Player1_Name", PlayerPrefs.GetString ("Player1_Name"));
				}


				if (!PlayerPrefs.HasKey ("Player2_Name")) {
						PlayerPrefs.SetString ("Player2_Name", "PLAYER2");
				}
				else if (PlayerPrefs.HasKey ("Player2_Name")) {

						PlayerPrefs.SetString ("Player2_Name", PlayerPrefs.GetString ("Player2_Name"));
				}
		}

	/// <summary>
	/// Reached only through PressNoAds; the purchase result is handled inside SmartIAP.
	/// </summary>
	void Onremoveadd ()
	{
		SmartIAP.Instance ().Purchase (REMOVE_ADD);
	}

	void OnRestorePurchase ()
	{
		SmartIAP.Instance ().RestoreCompletedTransactions ();
	}
		/// <summary>
		/// Volume is read from AllSound every frame, so a value saved elsewhere applies on the next
		/// frame. If the key is missing, GetFloat returns 0 and both sources are silent.
		/// </summary>
		void Update ()
		{
				audio.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("AllSound");
				BackSound.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("AllSound");
		}

	public void PressRestorePurchase()
	{
		OnRestorePurchase();
	}


		public void PressOnMoreGames ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Alratec+Touch+Media");
		}

		public void PressOnRemoveAds ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				RemoveAdPopUp.SetActive (true);
		}
	public void PressNoAds()
	{
		Onremoveadd ();
	}
		public void CrossRemoveAd ()
		{
				BackSound.GetComponent<AudioSource> ().Play ();
				RemoveAdPopUp.SetActive (false);
		}

public void PressOnLike() {
	audio.GetComponent<AudioSource> ().Play ();
	Application.OpenURL("https://www.facebook.com/connect3pro");
}
       public void PressOnRate()
        {
				audio.GetComponent<AudioSource> ().Play ();
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.caldevia.connect3pro");
        }

		/// <summary>
		/// When logged in, the banner upload starts at once. Otherwise the method logs an event,
		/// starts login and subscribes start_Upload_Banner to OnUnitSpawn. Removing the handler
		/// before adding it keeps repeated presses from stacking copies of it, so one login result
		/// posts once.
		/// </summary>
		public void PressOn_Share_Banner ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				
				if (GFaceBook.Instance.isLoggedIn) {
						Debug.Log ("Logged in");
						start_Upload_Banner ();
				}
				else
				if (!GFaceBook.Instance.isLoggedIn) {
						Debug.Log ("Not Logged in");
						FB.AppEvents.LogEvent ("APP LAUNCH", 1);
						GFaceBook.Instance.Login ();
						GFaceBook.OnUnitSpawn -= new GFaceBook.OnUserDataArrivedHandler (start_Upload_Banner);
						GFaceBook.OnUnitSpawn += new GFaceBook.OnUserDataArrivedHandler (start_Upload_Banner);
				}
		}

		/// <summary>
		/// The coroutine is started by its string name, so this string must change if Upload_Banner
		/// is renamed.
		/// </summary>
		private void start_Upload_Banner ()
		{
				Debug.Log ("hiiiiiiiiiiiiii");
				StartCoroutine ("Upload_Banner");
		}

		/// <summary>
		/// Uses the same login-then-resume pattern as the banner share, but resumes with
		/// NewUnitCreated to share a screenshot instead.
		/// </summary>
		public void PressOnShare ()
		{
				audio.GetComponent<AudioSource> ().Play ();
		
				if (GFaceBook.Instance.isLoggedIn) {
						Debug.Log ("Logged in");
						NewUnitCreated ();
				}
				else if (!GFaceBook.Instance.isLoggedIn) {
						Debug.Log ("Not Logged in");
						GFaceBook.Instance.Login ();
						GFaceBook.OnUnitSpawn -= new GFaceBook.OnUserDataArrivedHandler (NewUnitCreated);
						GFaceBook.OnUnitSpawn += new GFaceBook.OnUserDataArrivedHandler (NewUnitCreated);
				}
		}

		/// <summary>
		/// Waits for the end of the frame, then posts a fixed story, passing the same banner image
		/// address as both of the last two arguments.
		/// </summary>
		private IEnumerator Upload_Banner ()
		{
				yield return new WaitForEndOfFrame ();
			GFaceBook.Instance.PostStory (string.Empty,
				                             "Connect 3 Pro",
				                          "Tired of playing TIC_TAC_TOE ?...Try Connect 3 Pro",
				                             "Let's Play",
				                             "https://play.google.com/store/apps/details?id=com.caldevia.connect3pro",
				                             "http://assets.example/Connect3Pro/Uploads/BANNER.png",
				                             "http://assets.example/Connect3Pro/Uploads/BANNER.png");
		}



		/// <summary>
		/// Called directly when logged in, or as the OnUnitSpawn handler after login.
		/// TakeScreenshot is started by string name.
		/// </summary>
		public void NewUnitCreated ()
		{
				Debug.Log ("jjjjjjjjjjjjjjj");
				StartCoroutine ("TakeScreenshot");
		}

		/// <summary>
		/// ReadPixels has to run after the frame has rendered, which is why it waits for end of
		/// frame. The whole screen is copied into an RGB24 texture and encoded to PNG, then the
		/// texture is destroyed because only the bytes are needed.
		/// </summary>
		IEnumerator TakeScreenshot ()
		{
				Debug.Log ("-----------ttttttttt------------");
				yield return new WaitForEndOfFrame ();
				var width = Screen.width;
				var height = Screen.height;
				var tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		
				tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
				tex.Apply ();
		
				byte[] screenshot = tex.EncodeToPNG ();
				Destroy (tex);
		
				StartCoroutine (UploadPng_To_Server (screenshot));
		}

		/// <summary>
		/// Sends the PNG as the multipart field fileToUpload and waits for the reply. On success,
		/// the reply text goes where Upload_Banner passes its banner image address. If w.error is
		/// set, nothing is posted.
		/// </summary>
		IEnumerator UploadPng_To_Server (byte[] screenshot)
		{
				yield return new WaitForEndOfFrame ();
				WWWForm form = new WWWForm ();
				form.AddBinaryData ("fileToUpload", screenshot, "screenShot.png", "image/png");
				Debug.Log ("-----------------------");
				WWW w = new WWW ("http://assets.example/Connect3Pro/upload_png.php", form);
				yield return w;
				if (w.error != null) {
				}
				else {
						Debug.Log (w.text);
						GFaceBook.Instance.PostStory (string.Empty,
				                             "Connect 3 Pro",
				                              "Check My Score On Each Level",
				                              "HA! HA!... What do you think? \n Can you beat me?",
				                              "https://play.google.com/store/apps/details?id=com.caldevia.connect3pro",
				                              w.text,
				                              w.text);
			
				}
		}

	

		/// <summary>
		/// Opening a new game shows the player-selection pop-up, where the single or double choice
		/// is made.
		/// </summary>
		public void PressOnNewGame ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				PlayerSelectionPopUp.SetActive (true);
		}

		public void PressOnCrossNewGame ()
		{
				BackSound.GetComponent<AudioSource> ().Play ();
				PlayerSelectionPopUp.SetActive (false);
		}

		public void PressOnTweak ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				TweakPopUp.SetActive (true);
		}

		public void PressOnCrossTweak ()
		{
				BackSound.GetComponent<AudioSource> ().Play ();
				TweakPopUp.SetActive (false);
		}

		public void PressOnCrossPlayerSelection ()
		{
				BackSound.GetComponent<AudioSource> ().Play ();
				PlayerSelectionPopUp.SetActive (false);
		}


		/// <summary>
		/// Single player stores the mode, swaps the name objects, moves on to the difficulty pop-up
		/// and sets player 2's text to OPPONENT, so the name-length checks later pass without a
		/// typed second name.
		/// </summary>
		public void PressOnSinglePlayer ()
		{

				audio.GetComponent<AudioSource> ().Play ();
				Connect3Static.PlayerSelection = "Single";
				prev_double_player_name.SetActive (false);
				double_player_name.SetActive (true);
				PlayerSelectionPopUp.SetActive (false);
				DifficultyPopUp.SetActive (true);
				Player2Name.GetComponent<Text> ().text = "OPPONENT";

		}

		/// <summary>
		/// Double player skips difficulty and goes straight to registration, where both names are
		/// typed.
		/// </summary>
		public void PressOnDoublePlayer ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				Connect3Static.PlayerSelection = "Double";
				PlayerSelectionPopUp.SetActive (false);
				RegistrationPopUp.SetActive (true);
				prev_double_player_name.SetActive (true);
				double_player_name.SetActive (false);
		}

		/// <summary>
		/// Sets player 1 to blue and loads the Bluetooth scene directly, with no registration or
		/// name checks.
		/// </summary>
		public void PressOnBluetooth ()
		{
				Connect3Static.Player1_Piece = "Blue";

				Application.LoadLevel ("GamePlayBluetooth");

		}

		void Call_PressOnDoublePlayer ()
		{

				Application.LoadLevel ("GamePlayVer1");

		}

		public void CrossDifficultyPopUp ()
		{
				BackSound.GetComponent<AudioSource> ().Play ();
				DifficultyPopUp.SetActive (false);
		}

		/// <summary>
		/// The four difficulty buttons differ only in the GameMode string they store before opening
		/// registration. These strings match the prefixes of the status keys, for example Easy and
		/// EasyWin.
		/// </summary>
		public void PressEasy ()
		{
				Connect3Static.GameMode = "Easy";
				audio.GetComponent<AudioSource> ().Play ();
				DifficultyPopUp.SetActive (false);
				RegistrationPopUp.SetActive (true);
		}

		public void PressMedium ()
		{
				Connect3Static.GameMode = "Medium";
				audio.GetComponent<AudioSource> ().Play ();
				DifficultyPopUp.SetActive (false);
				RegistrationPopUp.SetActive (true);
		}

		public void PressHard ()
		{
				Connect3Static.GameMode = "Hard";
				audio.GetComponent<AudioSource> ().Play ();
				DifficultyPopUp.SetActive (false);
				RegistrationPopUp.SetActive (true);
		}

		public void PressPro ()
		{
				Connect3Static.GameMode = "Pro";
				audio.GetComponent<AudioSource> ().Play ();
				DifficultyPopUp.SetActive (false);
				RegistrationPopUp.SetActive (true);
		}

		public void CrossRegistraion ()
		{
				BackSound.GetComponent<AudioSource> ().Play ();
				RegistrationPopUp.SetActive (false);
		}

		/// <summary>
		/// A piece can only be chosen when both name texts are non-empty; otherwise the press just
		/// plays the click. Player 1 gets the chosen colour and the first-turn pop-up opens.
		/// </summary>
		public void Select_Red_Piece ()
		{		
				audio.GetComponent<AudioSource> ().Play ();
				if (Player1Name.GetComponent<Text> ().text.Length > 0 && Player2Name.GetComponent<Text> ().text.Length > 0) {
						Connect3Static.Player1_Piece = "Red";

						WhosTurnPopUp.SetActive (true);
				}
		}

		public void Select_Blue_Piece ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				if (Player1Name.GetComponent<Text> ().text.Length > 0 && Player2Name.GetComponent<Text> ().text.Length > 0) {
						Connect3Static.Player1_Piece = "Blue";
						WhosTurnPopUp.SetActive (true);
				}
		}

		/// <summary>
		/// The integer Random.Range excludes its upper bound, so num is 1 or 2 with equal odds. A 1
		/// gives player 1 the first turn. A 2 gives it to player 2, shown as the typed name in
		/// double mode or as OPPONENT in single mode. Two seconds later, Invoke calls
		/// Call_FalseWhosTurn, which closes the pop-up.
		/// </summary>
		public void PressOnFindOut_Button ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				if (Player1Name.GetComponent<Text> ().text.Length > 0 && Player2Name.GetComponent<Text> ().text.Length > 0) {
						int num = UnityEngine.Random.Range (1, 3);
						Debug.Log (num);
						if (num == 1) {
								WhosFirstTurn.GetComponent<Text> ().text = Player1Name.GetComponent<Text> ().text;
								Connect3Static.WhosFirstTurn = "Player1";
						}
						else if (num == 2) {
								Debug.Log (Connect3Static.PlayerSelection);
								if (Connect3Static.PlayerSelection == "Double") {
										WhosFirstTurn.GetComponent<Text> ().text = Player2Name.GetComponent<Text> ().text;
								}
								else if (Connect3Static.PlayerSelection == "Single") {
										WhosFirstTurn.GetComponent<Text> ().text = "OPPONENT";
								}
								Connect3Static.WhosFirstTurn = "Player2";
						}
						Invoke ("Call_FalseWhosTurn", 2);
				}
		}

		void Call_FalseWhosTurn ()
		{
				WhosTurnPopUp.SetActive (false);
		}

		/// <summary>
		/// Plays the click, then runs Call_PressOnPlay 0.2 seconds later through Invoke, called by
		/// string name.
		/// </summary>
		public void PressOnPlay ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				Invoke ("Call_PressOnPlay", 0.2f);
		}

		/// <summary>
		/// Names are saved in upper case before the scene loads, so an entry of ann is stored as
		/// ANN. Single mode needs only player 1's name. Double mode needs both, and if a required
		/// name is empty nothing happens.
		/// </summary>
		void Call_PressOnPlay ()
		{
				if (Connect3Static.PlayerSelection == "Single") {
						if (Player1Name.GetComponent<Text> ().text.Length > 0) {
								PlayerPrefs.SetString ("Player1_Name", Player1Name.GetComponent<Text> ().text.ToUpper ());
								Application.LoadLevel ("GamePlayVerSinglePlayer");
						}
			

				}
				else
				if (Connect3Static.PlayerSelection == "Double" && Player1Name.GetComponent<Text> ().text.Length > 0 && Player2Name.GetComponent<Text> ().text.Length > 0) {
						PlayerPrefs.SetString ("Player1_Name", Player1Name.GetComponent<Text> ().text.ToUpper ());
						PlayerPrefs.SetString ("Player2_Name", Player2Name.GetComponent<Text> ().text.ToUpper ());
						Debug.Log (PlayerPrefs.GetString ("Player1_Name"));
						Debug.Log (PlayerPrefs.GetString ("Player2_Name"));
			

						Application.LoadLevel ("GamePlayVer1");
			
				}
		}

		/// <summary>
		/// Opening status also closes the tweak pop-up, so the two are never shown together.
		/// </summary>
		public void PressOnStatus ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				StatusPopUp.SetActive (true);
				TweakPopUp.SetActive (false);
		}

		public void CrossStatus ()
		{
				BackSound.GetComponent<AudioSource> ().Play ();
				StatusPopUp.SetActive (false);
		}

		public void PressOnInstruction ()
		{

				audio.GetComponent<AudioSource> ().Play ();
				InsTructionPopUp.SetActive (true);
		}

		public void CrossInstruction ()
		{
				BackSound.GetComponent<AudioSource> ().Play ();
				InsTructionPopUp.SetActive (false);
		}

		public void PressOnReset ()
		{
				audio.GetComponent<AudioSource> ().Play ();
				ResetPopUp.SetActive (true);
		}

		/// <summary>
		/// Sets all twelve counters to zero, then refreshes each label by reading its key back, so
		/// the labels match what was stored.
		/// </summary>
		public void Press_Yes_OnReset ()
		{
				PlayerPrefs.SetInt ("EasyWin", 0);
				PlayerPrefs.SetInt ("EasyLose", 0);
				PlayerPrefs.SetInt ("EasyTie", 0);
				PlayerPrefs.SetInt ("MediumWin", 0);
				PlayerPrefs.SetInt ("MediumLose", 0);
				PlayerPrefs.SetInt ("MediumTie", 0);
				PlayerPrefs.SetInt ("HardWin", 0);
				PlayerPrefs.SetInt ("HardLose", 0);
				PlayerPrefs.SetInt ("HardTie", 0);
				PlayerPrefs.SetInt ("ProWin", 0);
				PlayerPrefs.SetInt ("ProLose", 0);
				PlayerPrefs.SetInt ("ProTie", 0);

				EasyWin.GetComponent<Text> ().text = PlayerPrefs.GetInt ("EasyWin").ToString ();
				EasyLose.GetComponent<Text> ().text = PlayerPrefs.GetInt ("EasyLose").ToString ();
				EasyTie.GetComponent<Text> ().text = PlayerPrefs.GetInt ("EasyTie").ToString ();
				MediumWin.GetComponent<Text> ().text = PlayerPrefs.GetInt ("MediumWin").ToString ();
				MediumTie.GetComponent<Text> ().text = PlayerPrefs.GetInt ("MediumTie").ToString ();
				MediumLose.GetComponent<Text> ().text = PlayerPrefs.GetInt ("MediumLose").ToString ();
				HardWin.GetComponent<Text> ().text = PlayerPrefs.GetInt ("HardWin").ToString ();
				HardLose.GetComponent<Text> ().text = PlayerPrefs.GetInt ("HardLose").ToString ();
				HardTie.GetComponent<Text> ().text = PlayerPrefs.GetInt ("HardTie").ToString ();
				ProWin.GetComponent<Text> ().text = PlayerPrefs.GetInt ("ProWin").ToString ();
				ProLose.GetComponent<Text> ().text = PlayerPrefs.GetInt ("ProLose").ToString ();
				ProTie.GetComponent<Text> ().text = PlayerPrefs.GetInt ("ProTie").ToString ();
				audio.GetComponent<AudioSource> ().Play ();

				ResetPopUp.SetActive (false);
		}

		/// <summary>
		/// Declining only closes the confirmation, and every counter keeps its value.
		/// </summary>
		public void Press_No_OnReset ()
		{
				BackSound.GetComponent<AudioSource> ().Play ();

				ResetPopUp.SetActive (false);
		}

}
