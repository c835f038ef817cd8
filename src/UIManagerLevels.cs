using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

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
