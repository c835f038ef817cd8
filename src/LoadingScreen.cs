using UnityEngine;

public class LoadingScreen : MonoBehaviour 
{
	/// <summary>
	/// Instance of the class for easy access
	/// </summary>
	public static LoadingScreen Instance;

	/// <summary>
	/// The loading screen image.
	/// </summary>
	public GameObject LoadingScreenImage;

	/// <summary>
	/// Grabs the reference to the loading screen game object
	/// </summary>
	public virtual void Awake() 
	{
		LoadingScreenImage = GameObject.Find("ImgLoadingScreen");

		// A copy already survives from an earlier scene, so this duplicate removes itself and only
		// hides the image.
		if (Instance)
		{
			Destroy(this.gameObject);
			Hide();
		}
		else
		{
			Instance = this;
			Instance.LoadingScreenImage.SetActive(false);
			// Keeps the first instance alive across scene loads so Show can be called just before
			// loading.
			DontDestroyOnLoad(Instance);
		}
	}

	/// <summary>
	/// Checks to see if a new level is loading every frame 
	/// and hides the loading screen if not.
	/// </summary>
	public virtual void Update()
	{
		if (!Application.isLoadingLevel)
		{
			Hide();
		}
	}

	/// <summary>
	/// Shows the loading screen.
	/// </summary>
	public static void Show() 
	{
		if (!InstanceExists())
			return;
		
		Instance.LoadingScreenImage.SetActive(true);
	}

	/// <summary>
	/// Hides the loading screen.
	/// </summary>
	public static void Hide()
	{
		if (!InstanceExists())
			return;

		Instance.LoadingScreenImage.SetActive(false);
	}

	/// <summary>
	/// Checks whether an instance exists.
	/// </summary>
	/// <returns><c>true</c>, if an instance exists, <c>false</c> otherwise.</returns>
	public static bool InstanceExists() 
	{
		// Uses Unity's bool conversion, so a destroyed instance also counts as missing.
		return Instance;
	}
}
