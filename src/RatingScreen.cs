using UnityEngine;

public class RatingScreen : MonoBehaviour {

	[System.NonSerialized] public static RatingScreen Instance; //singleton pattern. we can access this script everytime without getting it. i.e we call it like : RatingScreen.Instance.functionInsideRatingScreen

	public GameObject RatingScreenImage;  //parent to be activated

	[System.NonSerialized] public static int PlayerHasPressedRateButton = 0;   //fond in playerprefs. if player clicks on rate button we set it to 1 and no longer ask him again

	[System.NonSerialized] public static string RateAddress=string.Empty;    //its an empty string = "". better than null. Warning!! The "OpenURL" function wants a string as parameter. dont pass null.

	[System.NonSerialized] public static bool AskToRate=true;	//just for more precision. iF its false then no rating screen is displayed. look at the next counters.

	[System.NonSerialized] public static int RateCounter1=1;		//it counts every time we want to show rating window. when "RateCounter1 % RatePoppingFrequency1 ==0 " is true then RatingScreen is shown. "%" means modulus.
	[System.NonSerialized] public static int RateCounter2=1;		//the same

	[System.NonSerialized] public static int RatePoppingFrequency1=2;		//the popping always corresponds to some interstitial.
	[System.NonSerialized] public static int RatePoppingFrequency2=4;
	

	void Awake()
	{
		RatingScreenImage = GameObject.Find ("ImgRatingScreen");
		
		// Find runs before the duplicate check, so a second copy also looks up the image and then
		// hides it before going away.
		if (Instance)
		{
			Destroy (gameObject);
			Hide ();

			return;
		}

		// The first instance stays for the whole session; later copies are destroyed in the branch
		// above.
		Instance = this;
		Instance.RatingScreenImage.SetActive (false);//so that the image shows only when we want it to
		DontDestroyOnLoad (this);
		// Restores the rated flag so Show stays silent in every later session once the player has
		// rated.
		PlayerHasPressedRateButton = PlayerPrefs.GetInt ("PlayerHasRated", 0);//every single game exe have different playerprefs (!!under the same company name and game name), i.e. from LocalLow
	}


	
	void Update ()
	{
	}



	//----------- pop methods:

	public static void Show(int id) {
	
	
		// Once rated, Show returns before the counters move, so they stop counting.
		if (PlayerHasPressedRateButton != 0) //player has rated once. no need to pop the RatingScreen any longer
			return;

		if (!InstanceExists())
			 return;
	
	
		// Ids other than 1 and 2 fall through the switch and change nothing.
		switch (id) {

			case 1:      
				
				// Counter starts at 1 with frequency 2, so calls 2, 4, 6 show the screen and calls
				// 1, 3, 5 do not.
				if (RateCounter1 % RatePoppingFrequency1 == 0) 						//show the RatingScreen every two times
					Instance.RatingScreenImage.SetActive (true);
				
				RateCounter1++;
				
				break;
			
		
			case 2:        


				// With frequency 4, calls 4, 8, 12 show it, but only if no interstitial was shown
				// in this loop; the counter still advances either way.
				if (RateCounter2 % RatePoppingFrequency2 == 0 && Interstitial.InterstitialShownInThisLoop2==false) 	//if its every fours times (so its every four losses to exit | since every even time we have interstitial to show up
					Instance.RatingScreenImage.SetActive  (true);							

				RateCounter2++;

				break;
		

		}//switch


	}//show
	//----------- pop methods end.








	public static void Hide(){

		if (!InstanceExists())
			return;
			
		Instance.RatingScreenImage.SetActive  (false);

	}//hide






	public static bool InstanceExists(){

		if (Instance)
			return true;
		else
		{
			return false;
		}

	}//instance exists







		
		
		//-------------- Buttons behavior methods  :
		public void BtnNotnowPressed() {

	
		Hide ();
	
		}	
		//RATE BTN
	
		public void BtnRatePressed() {

	
		// Saved under the same key Awake reads, so the choice survives a restart.
		PlayerPrefs.SetInt ("PlayerHasRated" ,1);			//player has clicked on "rate" button. no more popping. DATA SAVING inside playerprefs
		PlayerHasPressedRateButton=1;

		// RateAddress defaults to an empty string, never null; the call receives whatever has been
		// assigned to it.
		Application.OpenURL(RateAddress);				//open the url

		Hide ();

		}
		//-------------- Buttons behavior methods end.





}
