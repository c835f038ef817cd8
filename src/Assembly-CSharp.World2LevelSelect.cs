using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class World2LevelSelect : MonoBehaviour
{
    public List<Button> ListOfLevelBtns;
    public int HighestLevelPassed;

    public World2LevelSelect()
    {
    }

    public virtual void Awake()
    {
        HighestLevelPassed = PlayerPrefs.GetInt("HighestLevelPassedWorld2", 0);
        int index = 0;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ListOfLevelBtns);
        while (enumerator.MoveNext())
        {
            object obj2 = enumerator.Current;
            if (!(obj2 is Button))
            {
                obj2 = RuntimeServices.Coerce(obj2, typeof(Button));
            }
            Button current = (Button) obj2;
            // Index is 0-based, so buttons up to and including HighestLevelPassed stay playable;
            // with nothing saved only the first button is open.
            if (index > HighestLevelPassed)
            {
                // Locked buttons are shown at half alpha and made non-interactable; nothing here
                // sets them back, so this relies on the scene being reloaded.
                float num2 = 0.5f;
                Color color = current.GetComponent<Image>().color;
                color.a = num2;
                current.GetComponent<Image>().color = color;
                // Writes the element back through the runtime enumerator after changing it.
                UnityRuntimeServices.Update(enumerator, current);
                current.interactable = false;
                UnityRuntimeServices.Update(enumerator, current);
            }
            index++;
        }
    }

    public virtual void BtnBackPressed()
    {
        Application.LoadLevel("MenuWorlds");
    }

    public virtual void BtnSelectLevel(int levelNumber)
    {
        this.ShowLoadingScreen(levelNumber);
    }

    public virtual void Main()
    {
    }

    public virtual void ShowLoadingScreen(int levelNumber)
    {
        // World and level are saved before loading so the level scene can read which one it is.
        PlayerPrefs.SetInt("WorldNumber", 2);
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        LoadingScreen.Show();
        // Scene names follow "world-level", e.g. world 2 level 5 loads "2-5".
        Application.LoadLevel(RuntimeServices.op_Addition("2-", levelNumber));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}

[Serializable]
public class World3LevelSelect : MonoBehaviour
{
    public List<Button> ListOfLevelBtns;
    public int HighestLevelPassed;

    public World3LevelSelect()
    {
    }

    public virtual void Awake()
    {
        HighestLevelPassed = PlayerPrefs.GetInt("HighestLevelPassedWorld3", 0);
        int index = 0;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ListOfLevelBtns);
        while (enumerator.MoveNext())
        {
            object obj2 = enumerator.Current;
            if (!(obj2 is Button))
            {
                obj2 = RuntimeServices.Coerce(obj2, typeof(Button));
            }
            Button current = (Button) obj2;
            if (index > HighestLevelPassed)
            {
                float num2 = 0.5f;
                Color color = current.GetComponent<Image>().color;
                color.a = num2;
                current.GetComponent<Image>().color = color;
                UnityRuntimeServices.Update(enumerator, current);
                current.interactable = false;
                UnityRuntimeServices.Update(enumerator, current);
            }
            index++;
        }
    }

    public virtual void BtnBackPressed()
    {
        Application.LoadLevel("MenuWorlds");
    }

    public virtual void BtnSelectLevel(int levelNumber)
    {
        this.ShowLoadingScreen(levelNumber);
    }

    public virtual void Main()
    {
    }

    public virtual void ShowLoadingScreen(int levelNumber)
    {
        PlayerPrefs.SetInt("WorldNumber", 3);
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        LoadingScreen.Show();
        Application.LoadLevel(RuntimeServices.op_Addition("3-", levelNumber));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}

[Serializable]
public class World4LevelSelect : MonoBehaviour
{
    public List<Button> ListOfLevelBtns;
    public int HighestLevelPassed;

    public World4LevelSelect()
    {
    }

    public virtual void Awake()
    {
        HighestLevelPassed = PlayerPrefs.GetInt("HighestLevelPassedWorld4", 0);
        int index = 0;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ListOfLevelBtns);
        while (enumerator.MoveNext())
        {
            object obj2 = enumerator.Current;
            if (!(obj2 is Button))
            {
                obj2 = RuntimeServices.Coerce(obj2, typeof(Button));
            }
            Button current = (Button) obj2;
            if (index > HighestLevelPassed)
            {
                float num2 = 0.5f;
                Color color = current.GetComponent<Image>().color;
                color.a = num2;
                current.GetComponent<Image>().color = color;
                UnityRuntimeServices.Update(enumerator, current);
                current.interactable = false;
                UnityRuntimeServices.Update(enumerator, current);
            }
            index++;
        }
    }

    public virtual void BtnBackPressed()
    {
        Application.LoadLevel("MenuWorlds");
    }

    public virtual void BtnSelectLevel(int levelNumber)
    {
        this.ShowLoadingScreen(levelNumber);
    }

    public virtual void Main()
    {
    }

    public virtual void ShowLoadingScreen(int levelNumber)
    {
        PlayerPrefs.SetInt("WorldNumber", 4);
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        LoadingScreen.Show();
        Application.LoadLevel(RuntimeServices.op_Addition("4-", levelNumber));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}

[Serializable]
public class World5LevelSelect : MonoBehaviour
{
    public List<Button> ListOfLevelBtns;
    public int HighestLevelPassed;

    public World5LevelSelect()
    {
    }

    public virtual void Awake()
    {
        HighestLevelPassed = PlayerPrefs.GetInt("HighestLevelPassedWorld5", 0);
        int index = 0;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ListOfLevelBtns);
        while (enumerator.MoveNext())
        {
            object obj2 = enumerator.Current;
            if (!(obj2 is Button))
            {
                obj2 = RuntimeServices.Coerce(obj2, typeof(Button));
            }
            Button current = (Button) obj2;
            if (index > HighestLevelPassed)
            {
                float num2 = 0.5f;
                Color color = current.GetComponent<Image>().color;
                color.a = num2;
                current.GetComponent<Image>().color = color;
                UnityRuntimeServices.Update(enumerator, current);
                current.interactable = false;
                UnityRuntimeServices.Update(enumerator, current);
            }
            index++;
        }
    }

    public virtual void BtnBackPressed()
    {
        Application.LoadLevel("MenuWorlds");
    }

    public virtual void BtnSelectLevel(int levelNumber)
    {
        this.ShowLoadingScreen(levelNumber);
    }

    public virtual void Main()
    {
    }

    public virtual void ShowLoadingScreen(int levelNumber)
    {
        PlayerPrefs.SetInt("WorldNumber", 5);
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        LoadingScreen.Show();
        Application.LoadLevel(RuntimeServices.op_Addition("5-", levelNumber));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}

[Serializable]
public class WorldSelectMenu : MonoBehaviour
{
    public WorldSelectMenu()
    {
    }

    public virtual void BtnBackPressed()
    {
        Application.LoadLevel("MenuMain");
    }

    public virtual void BtnSelectWorld(int levelNumber)
    {
        LoadingScreen.Show();
        // Scene name is "MenuWorld" plus the number, e.g. 3 loads "MenuWorld3".
        Application.LoadLevel(RuntimeServices.op_Addition("MenuWorld", levelNumber));
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class UIManagerLevels : MonoBehaviour
{
    public List<Button> ListOfLevelBtns;
    public int WorldNumber;
    public int HighestLevelPassed;
    public Text TxtWorldNumber;
    public Text TxtTotalTime;
    public List<float> ListOfLevelBestTimes;

    public UIManagerLevels()
    {
    }

    public virtual void Awake()
    {
        InterstitialAndRating.ShowBanner();
        // Defaults to world 1 if no world was ever chosen.
        WorldNumber = PlayerPrefs.GetInt("WorldNumber", 1);
        HighestLevelPassed = PlayerPrefs.GetInt(RuntimeServices.op_Addition("HighestLevelPassedWorld", WorldNumber), 0);
        TxtWorldNumber.text = RuntimeServices.op_Addition("World ", WorldNumber);
        // World 5 has one button fewer; removing index 11 before the loops keeps best times and
        // lock state aligned with the remaining buttons. The list must hold at least 12 buttons
        // here.
        if (WorldNumber == 5)
        {
            ListOfLevelBtns[11].gameObject.SetActive(false);
            // Removing the button also removes its best time from the total, since
            // ListOfLevelBestTimes is filled from this list.
            ListOfLevelBtns.RemoveAt(11);
        }
        // Best-time keys are 1-based ("BestTimeWorld2Level1"), while the lock loop below counts
        // from 0.
        int index = 1;
        float item = 0f;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ListOfLevelBtns);
        while (enumerator.MoveNext())
        {
            object obj2 = enumerator.Current;
            if (!(obj2 is Button))
            {
                obj2 = RuntimeServices.Coerce(obj2, typeof(Button));
            }
            Button current = (Button) obj2;
            item = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("BestTime", "World"), WorldNumber), "Level"), index), 0f);
            // ListOfLevelBestTimes is appended to, not cleared, so any entries set in the
            // Inspector are also added into the total time.
            ListOfLevelBestTimes.Add(item);
            index++;
        }
        int num2 = 0;
        IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(ListOfLevelBtns);
        while (enumerator2.MoveNext())
        {
            object obj3 = enumerator2.Current;
            if (!(obj3 is Button))
            {
                obj3 = RuntimeServices.Coerce(obj3, typeof(Button));
            }
            Button current = (Button) obj3;
            // num2 is 0-based, so with HighestLevelPassed = 3 buttons 0 to 3 (levels 1 to 4) stay
            // open and level 4 is the next one to play.
            if (num2 > HighestLevelPassed)
            {
                float num3 = 0.5f;
                Color color = current.GetComponent<Image>().color;
                color.a = num3;
                current.GetComponent<Image>().color = color;
                UnityRuntimeServices.Update(enumerator2, current);
                current.interactable = false;
                UnityRuntimeServices.Update(enumerator2, current);
                // Child 0 is an image and child 1 the best-time text; locked buttons hide both, so
                // the prefab must keep that child order.
                current.gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
                UnityRuntimeServices.Update(enumerator2, current);
                current.gameObject.transform.GetChild(1).GetComponent<Text>().enabled = false;
                UnityRuntimeServices.Update(enumerator2, current);
            }
            else
            {
                // num2 + 1 converts the 0-based button index to the 1-based level number used in
                // the best-time key.
                current.gameObject.transform.GetChild(1).GetComponent<Text>().text = this.GetBestTimeString(WorldNumber, num2 + 1);
                UnityRuntimeServices.Update(enumerator2, current);
            }
            num2++;
        }
        TxtTotalTime.text = RuntimeServices.op_Addition("Total time: ", this.GetTotalTimeDigitsString());
    }

    public virtual string GetBestTimeString(int worldInd, int levelInd)
    {
        // A level with no saved best time reads as 0 and formats as "0:00:0".
        float num = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("BestTime", "World"), worldInd), "Level"), levelInd), 0f);
        // Best time is stored as float seconds; e.g. 75.34 gives minutes 1, seconds 15, tens digit
        // 1, units digit 5.
        int num2 = (int) (num / 60f);
        int num3 = (int) (num % 60f);
        int num4 = num3 / 10;
        int num5 = num3 % 10;
        // Tenths come from the fractional part: 75.34*10 = 753.4, mod 10 = 3.4, cut to its whole
        // digit "3", so 75.34 shows as "1:15:3" and 75.96 as "1:15:9".
        float num6 = num;
        num6 *= 10f;
        num6 %= 10f;
        return RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(num2.ToString(), ":"), num4.ToString()), num5.ToString()), ":"), ((int) num6).ToString());
    }

    public virtual string GetTotalTimeDigitsString()
    {
        int index = 0;
        float num2 = 0f;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ListOfLevelBestTimes);
        while (enumerator.MoveNext())
        {
            // The enumerator only counts the steps; values are read by index, so the list must not
            // change while summing.
            num2 += ListOfLevelBestTimes[index];
            index++;
        }
        // Same split as GetBestTimeString: a 605.5 second total gives "10:05:5"; minutes are not
        // wrapped into hours.
        int num4 = (int) (num2 / 60f);
        int num5 = (int) (num2 % 60f);
        int num6 = num5 / 10;
        int num7 = num5 % 10;
        float num8 = num2;
        num8 *= 10f;
        num8 %= 10f;
        return RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(num4.ToString(), ":"), num6.ToString()), num7.ToString()), ":"), ((int) num8).ToString());
    }

    public virtual void BtnBackPressed()
    {
        Application.LoadLevel("MenuWorlds");
    }

    public virtual void BtnSelectLevel(int levelNumber)
    {
        LoadingScreen.Show();
        // Only the level is saved here; WorldNumber was already saved by the world menu before
        // MenuLevels was loaded.
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        // Builds the scene name from the saved world, e.g. WorldNumber 3 and level 7 load "3-7".
        Application.LoadLevel(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WorldNumber, "-"), levelNumber));
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class UIManagerMain : MonoBehaviour
{
    public string IdBanner = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public GameObject DlgCredits;
    public GameObject DlgOptions;
    public Toggle TglMusic;
    public Image TglMusicDefaultImage;

    public virtual void Awake()
    {
        InterstitialAndRating.HideBanner();
        // The toggle is inverted: isOn means music is off. A missing key counts as music on.
        if (PlayerPrefs.GetInt("MusicOn", 1) != 0)
        {
            TglMusic.isOn = false;
            Jukebox.PlayMenuBackgroundMusic();
            TglMusicDefaultImage.enabled = true;
        }
        else
        {
            TglMusic.isOn = true;
            Jukebox.PauseMenuBackgroundMusic();
            TglMusicDefaultImage.enabled = false;
        }
    }

    public virtual void BtnCredits()
    {
        DlgCredits.SetActive(true);
    }

    public virtual void BtnCreditsClose()
    {
        DlgCredits.SetActive(false);
    }

    public virtual void BtnOptions()
    {
        DlgOptions.SetActive(true);
    }

    public virtual void BtnOptionsClose()
    {
        DlgOptions.SetActive(false);
    }

    public virtual void BtnOptionsPrivacy()
    {
        Application.OpenURL("http://www.google.com/intl/en/policies/privacy/partners/");
    }

    public virtual void Main()
    {
    }

    public virtual void OpenMenuWorlds()
    {
        LoadingScreen.Show();
        InterstitialAndRating.ShowInterstitialOrRatingScreen(1);
        Application.LoadLevel("MenuWorlds");
    }

    public virtual void QuitGame()
    {
        Application.Quit();
    }

    public virtual void TglMusicPressed()
    {
        // Called after the toggle flips, so isOn true means the player just muted the music; the
        // choice is saved for the next session.
        if (TglMusic.isOn)
        {
            Jukebox.PauseMenuBackgroundMusic();
            TglMusicDefaultImage.enabled = false;
            PlayerPrefs.SetInt("MusicOn", 0);
        }
        else
        {
            Jukebox.PlayMenuBackgroundMusic();
            TglMusicDefaultImage.enabled = true;
            PlayerPrefs.SetInt("MusicOn", 1);
        }
    }
}

[Serializable]
public class UIManagerWorld6 : MonoBehaviour
{
    public List<Button> ListOfLevelBtns;
    public int WorldNumber;
    public int HighestLevelPassed;

    public UIManagerWorld6()
    {
    }

    public virtual void Awake()
    {
        WorldNumber = PlayerPrefs.GetInt("WorldNumber", 1);
        HighestLevelPassed = PlayerPrefs.GetInt(RuntimeServices.op_Addition("HighestLevelPassedWorld", WorldNumber), 0);
        if (WorldNumber == 5)
        {
            ListOfLevelBtns[11].gameObject.SetActive(false);
            ListOfLevelBtns.RemoveAt(11);
        }
        int index = 0;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ListOfLevelBtns);
        while (enumerator.MoveNext())
        {
            object obj2 = enumerator.Current;
            if (!(obj2 is Button))
            {
                obj2 = RuntimeServices.Coerce(obj2, typeof(Button));
            }
            Button current = (Button) obj2;
            if (index > HighestLevelPassed)
            {
                float num2 = 0.5f;
                Color color = current.GetComponent<Image>().color;
                color.a = num2;
                current.GetComponent<Image>().color = color;
                UnityRuntimeServices.Update(enumerator, current);
                current.interactable = false;
                UnityRuntimeServices.Update(enumerator, current);
            }
            index++;
        }
    }

    public virtual void BtnBackPressed()
    {
        Application.LoadLevel("MenuWorlds");
    }

    public virtual void BtnSelectLevel(int levelNumber)
    {
        LoadingScreen.Show();
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        Application.LoadLevel(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WorldNumber, "-"), levelNumber));
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class UIManagerWorlds : MonoBehaviour
{
    public UIManagerWorlds()
    {
    }

    public virtual void Awake()
    {
        InterstitialAndRating.ShowBanner();
    }

    public virtual void BtnBackPressed()
    {
        Application.LoadLevel("MenuMain");
    }

    public virtual void BtnSelectWorld(int worldNumber)
    {
        LoadingScreen.Show();
        // MenuLevels reads this key in Awake, so it must be saved before the scene loads.
        PlayerPrefs.SetInt("WorldNumber", worldNumber);
        Application.LoadLevel("MenuLevels");
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class VanFlippedScript : BaseCarScript
{
    public GameObject RimFrontWheel;
    public GameObject RimRearWheel;
    public bool Left;
    public bool Right;

    public VanFlippedScript()
    {
    }

    public override void Awake()
    {
        base.Awake();
        // Id is passed to the checking-collider calls, so it must be unique per vehicle type.
        base.Id = 25;
        base.TopSpeed = 7;
        base.Torque = 75;
        base.BrakeForce = 0.85f;
        base.CameraTarget = Car;
    }

    public override void DisableAllMovements()
    {
        base.DisableAllMovements();
    }

    public override void FixedUpdate()
    {
        if (base.InputEnabled)
        {
            Left = LapTimeManager.TouchManager.BtnLeftTouched;
            Right = LapTimeManager.TouchManager.BtnRightTouched;
            // Torque is only added while horizontal speed is under TopSpeed in that direction;
            // Left pushes toward negative x with positive torque.
            if (Left && !(base.rb.velocity.x <= -((float) base.TopSpeed)))
            {
                base.AddTorqueToWheels(base.Torque);
            }
            if (Right && !(base.rb.velocity.x >= (float) base.TopSpeed))
            {
                base.AddTorqueToWheels(-base.Torque);
            }
            // With no button held the van brakes; holding both applies both torques and no brake.
            if (!Left && !Right)
            {
                base.SlowDown(base.BrakeForce);
            }
        }
        else if (!base.InputEnabled)
        {
            this.DisableAllMovements();
        }
    }

    public override void OnTriggerExit2D(Collider2D other)
    {
        base.LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider(other);
    }

    public override void OnTriggerStay2D(Collider2D other)
    {
        base.LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider(other, base.Id);
    }

    public override void Start()
    {
        // Center of mass is taken from the CenterOfMass child's local position, so that child must
        // sit directly under the car body.
        base.Car.rigidbody2D.centerOfMass = (Vector2) base.CenterOfMass.transform.localPosition;
    }

    public override void Update()
    {
        // Rims follow wheel positions each frame; Wheels must hold the front wheel at 0 and the
        // rear at 1.
        this.RimFrontWheel.transform.position = base.Wheels[0].transform.position;
        this.RimRearWheel.transform.position = base.Wheels[1].transform.position;
        if (base.LapTimeManager.WorldNumber == 1)
        {
            switch (base.LapTimeManager.LevelNumber)
            {
                case 1:
                    // The Phase1 flag makes the hint dialog show only once per level.
                    if (base.LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(base.Id) && !base.LapTimeManager.TouchManager.Phase1)
                    {
                        base.LapTimeManager.TouchManager.Phase1 = true;
                        base.LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the van to the goal.");
                    }
                    break;
            }
        }
        else if (base.LapTimeManager.WorldNumber == 2)
        {
            switch (base.LapTimeManager.LevelNumber)
            {
                case 4:
                    if (base.LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(base.Id) && !base.LapTimeManager.TouchManager.Phase1)
                    {
                        base.LapTimeManager.TouchManager.Phase1 = true;
                        base.LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the van to the goal.");
                    }
                    return;

                case 7:
                    if (base.LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(base.Id) && !base.LapTimeManager.TouchManager.Phase1)
                    {
                        base.LapTimeManager.TouchManager.Phase1 = true;
                        base.LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the van to the goal.");
                    }
                    return;
            }
        }
    }
}

[Serializable]
public class VanScript : BaseCarScript
{
    public GameObject RimFrontWheel;
    public GameObject RimRearWheel;
    public bool Left;
    public bool Right;

    public VanScript()
    {
    }

    public override void Awake()
    {
        base.Awake();
        base.Id = 12;
        base.TopSpeed = 7;
        base.Torque = 75;
        base.BrakeForce = 0.85f;
        base.CameraTarget = Car;
    }

    public override void DisableAllMovements()
    {
        base.DisableAllMovements();
    }

    public override void FixedUpdate()
    {
        if (base.InputEnabled)
        {
            Left = LapTimeManager.TouchManager.BtnLeftTouched;
            Right = LapTimeManager.TouchManager.BtnRightTouched;
            if (Left && !(base.rb.velocity.x <= -((float) base.TopSpeed)))
            {
                base.AddTorqueToWheels(base.Torque);
            }
            if (Right && !(base.rb.velocity.x >= (float) base.TopSpeed))
            {
                base.AddTorqueToWheels(-base.Torque);
            }
            if (!Left && !Right)
            {
                base.SlowDown(base.BrakeForce);
            }
        }
        else if (!base.InputEnabled)
        {
            this.DisableAllMovements();
        }
    }

    public override void OnTriggerExit2D(Collider2D other)
    {
        base.LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider(other);
    }

    public override void OnTriggerStay2D(Collider2D other)
    {
        base.LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider(other, base.Id);
    }

    public override void Start()
    {
        base.Car.rigidbody2D.centerOfMass = (Vector2) base.CenterOfMass.transform.localPosition;
    }

    public override void Update()
    {
        this.RimFrontWheel.transform.position = base.Wheels[0].transform.position;
        this.RimRearWheel.transform.position = base.Wheels[1].transform.position;
    }
}

[Serializable]
public class WaterManagerScript : MonoBehaviour
{
    public Animator Water;

    public WaterManagerScript()
    {
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}

[Serializable]
public class bridgeScript : MonoBehaviour
{
    public SliderJoint2D slider;
    public buttonScript triggerScript;

    public bridgeScript()
    {
    }

    public virtual void FixedUpdate()
    {
        // Once the button is on, the motor stays on; it is never turned off here.
        if (triggerScript.isOn)
        {
            slider.useMotor = true;
        }
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class buttonScript : MonoBehaviour
{
    public SliderJoint2D slider;
    public bool isOn;

    public buttonScript()
    {
    }

    public virtual void FixedUpdate()
    {
        float jointTranslation = slider.jointTranslation;
        // The button counts as pressed within 0.1 of the slider's upper limit, and isOn is never
        // reset.
        if (jointTranslation > (slider.limits.max - 0.1f))
        {
            isOn = true;
        }
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public enum BackDoorType
{
    Normal,
    Flipped
}

[Serializable]
public class TrailerBackDoorScript : MonoBehaviour
{
    public BackDoorType backDoorType;
    public HingeJoint2D HJBackDoor;
    public bool closed;

    public TrailerBackDoorScript()
    {
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        HJBackDoor = this.transform.GetComponent<HingeJoint2D>();
    }

    public virtual void Update()
    {
        // closed is set once and never cleared, so the latch runs only one time.
        if (!closed)
        {
            if (backDoorType == BackDoorType.Normal)
            {
                // When the door swings within 3 degrees of the max limit it latches: the lower
                // limit is raised to max - 5, so it can only move within a 5 degree band, and the
                // motor holds it.
                if (HJBackDoor.jointAngle > (HJBackDoor.limits.max - 3f))
                {
                    closed = true;
                    float max = HJBackDoor.limits.max - 5f;
                    JointAngleLimits2D limits = HJBackDoor.limits;
                    limits.min = max;
                    HJBackDoor.limits = limits;
                    HJBackDoor.useMotor = true;
                }
            }
            // The flipped door swings the other way: it latches within 3 degrees of the min limit,
            // and the upper limit is lowered to min + 5.
            else if ((backDoorType == BackDoorType.Flipped) && (HJBackDoor.jointAngle < (HJBackDoor.limits.min + 3f)))
            {
                closed = true;
                float num4 = HJBackDoor.limits.min + 5f;
                JointAngleLimits2D limits2 = HJBackDoor.limits;
                limits2.max = num4;
                HJBackDoor.limits = limits2;
                HJBackDoor.useMotor = true;
            }
        }
    }
}

[Serializable]
public class TrailerScript : BaseCarScript
{
    public GameObject RimFrontWheel;

    public TrailerScript()
    {
    }

    public override void Awake()
    {
        base.Awake();
        base.Id = 27;
    }

    public override void OnTriggerExit2D(Collider2D other)
    {
        base.LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider(other);
    }

    public override void OnTriggerStay2D(Collider2D other)
    {
        base.LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider(other, base.Id);
    }

    public override void Update()
    {
        this.RimFrontWheel.transform.position = base.Wheels[0].transform.position;
    }
}

[Serializable]
public class W8L5BarrierScript : MonoBehaviour
{
    public buttonScript triggerScript;
    public Transform barrier;

    public W8L5BarrierScript()
    {
    }

    public virtual void FixedUpdate()
    {
        if (triggerScript.isOn)
        {
            // The barrier sinks by one unit per second of physics time until its local y passes
            // -3.2; it may overshoot by up to one step.
            if (barrier.localPosition.y > -3.2f)
            {
                Vector3 localPosition = barrier.localPosition;
                localPosition.y = barrier.localPosition.y - Time.fixedDeltaTime;
                barrier.localPosition = localPosition;
            }
        }
    }

    public virtual void Main()
    {
    }
}
