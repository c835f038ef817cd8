// Not part of Unity: the player's side of the stand-in, for the hosts here (example/, tests/). It
// sends Unity's messages to every live object in Unity's order, moves bodies by their velocities,
// runs due coroutines and keeps time.
namespace UnityEngine
{
	public static class Host
	{
		/// <summary>An empty scene: no objects, coroutines, saved preferences, input or recorded calls.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				Object.Destroy(go);
			MonoBehaviour.running.Clear();
			PlayerPrefs.DeleteAll();
			Input.heldKeys.Clear();
			Input.touches = new Touch[0];
			Time.time = 0;
			Time.frameCount = 0;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.isLoadingLevel = false;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Application.openedURL = null;
			Application.hasQuit = false;
			Interstitial.BannerShown = false;
			Interstitial.InterstitialShownInThisLoop2 = false;
		}

		/// <summary>The message to every active object, in the order they were made.</summary>
		public static void Send(string message)
		{
			foreach (GameObject go in GameObject.all.ToArray())
				if (go.activeInHierarchy)
					go.SendMessage(message);
		}

		/// <summary>A scene's start: Awake and OnEnable for every object, then Start.</summary>
		public static void StartScene()
		{
			Send("Awake");
			Send("OnEnable");
			Send("Start");
		}

		/// <summary>One frame of one physics step: FixedUpdate, bodies moved, Update, coroutines, LateUpdate.</summary>
		public static void Frame()
		{
			Application.isLoadingLevel = false;
			Time.frameCount++;
			Time.deltaTime = Time.fixedDeltaTime;
			Time.time += Time.deltaTime;
			Send("FixedUpdate");
			foreach (GameObject go in GameObject.all.ToArray())
			{
				Rigidbody2D body = go.rigidbody2D;
				if (body && go.activeInHierarchy)
				{
					go.transform.position = go.transform.position + (Vector3)(body.velocity * Time.deltaTime);
					go.transform.Rotate(new Vector3(0, 0, body.angularVelocity * Time.deltaTime));
				}
			}
			Send("Update");
			foreach (Coroutine coroutine in MonoBehaviour.running.ToArray())
				if (Time.frameCount > coroutine.frame && Time.time >= coroutine.resumeAt)
					coroutine.Step();
			Send("LateUpdate");
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}
	}
}
