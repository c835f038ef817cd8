/*
 * Builds the level-select menu for the world stored under the WorldNumber key. Awake reads that
 * world's highest passed level and each level's best time from PlayerPrefs. It dims and locks the
 * buttons past the next playable level, writes each open level's best time on its button and shows
 * the sum of all best times. GetBestTimeString and GetTotalTimeDigitsString share one
 * minutes:seconds:tenths format. Selecting a level stores LevelNumber and loads the scene named by
 * world and level.
 */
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
        WorldNumber = PlayerPrefs.GetInt("WorldNumber", 1);
        // The key is per world, e.g. HighestLevelPassedWorld3; with no saved value it is 0, so
        // only the first level stays open.
        HighestLevelPassed = PlayerPrefs.GetInt(RuntimeServices.op_Addition("HighestLevelPassedWorld", WorldNumber), 0);
        TxtWorldNumber.text = RuntimeServices.op_Addition("World ", WorldNumber);
        // In world 5 the twelfth button is hidden and removed from the list, so both loops below
        // and the total see one fewer level.
        if (WorldNumber == 5)
        {
            ListOfLevelBtns[11].gameObject.SetActive(false);
            ListOfLevelBtns.RemoveAt(11);
        }
        int index = 1;
        float bestTime = 0f;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ListOfLevelBtns);
        while (enumerator.MoveNext())
        {
            object element = enumerator.Current;
            if (!(element is Button))
            {
                element = RuntimeServices.Coerce(element, typeof(Button));
            }
            Button current = (Button) element;
            // Reads the key BestTimeWorld{world}Level{index}, with index counting levels from 1;
            // an unplayed level gives 0, which adds nothing to the total.
            bestTime = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("BestTime", "World"), WorldNumber), "Level"), index), 0f);
            ListOfLevelBestTimes.Add(bestTime);
            index++;
        }
        int buttonIndex = 0;
        IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(ListOfLevelBtns);
        while (enumerator2.MoveNext())
        {
            object element = enumerator2.Current;
            if (!(element is Button))
            {
                element = RuntimeServices.Coerce(element, typeof(Button));
            }
            Button current = (Button) element;
            // buttonIndex is 0-based, so with HighestLevelPassed = 3 buttons 0 to 3 (levels 1 to 4)
            // stay open and level 4 is the next one to play.
            if (buttonIndex > HighestLevelPassed)
            {
                // Locked levels get a half-transparent image, stop taking clicks, and hide the
                // first child's image and the second child's text.
                Color color = current.GetComponent<Image>().color;
                color.a = 0.5f;
                current.GetComponent<Image>().color = color;
                UnityRuntimeServices.Update(enumerator2, current);
                current.interactable = false;
                UnityRuntimeServices.Update(enumerator2, current);
                current.gameObject.transform.GetChild(0).GetComponent<Image>().enabled = false;
                UnityRuntimeServices.Update(enumerator2, current);
                current.gameObject.transform.GetChild(1).GetComponent<Text>().enabled = false;
                UnityRuntimeServices.Update(enumerator2, current);
            }
            else
            {
                // buttonIndex + 1 converts the 0-based button index to the 1-based level number used
                // in the best-time key.
                current.gameObject.transform.GetChild(1).GetComponent<Text>().text = this.GetBestTimeString(WorldNumber, buttonIndex + 1);
                UnityRuntimeServices.Update(enumerator2, current);
            }
            buttonIndex++;
        }
        TxtTotalTime.text = RuntimeServices.op_Addition("Total time: ", this.GetTotalTimeDigitsString());
    }

    public virtual string GetBestTimeString(int worldNumber, int levelNumber)
    {
        float bestTime = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("BestTime", "World"), worldNumber), "Level"), levelNumber), 0f);
        // A missing key gives 0, which shows as 0:00:0; minutes are not capped at 59.
        int minutes = (int) (bestTime / 60f);
        int seconds = (int) (bestTime % 60f);
        int secondsTens = seconds / 10;
        int secondsUnits = seconds % 10;
        // Tenths come from the fractional part: 75.34*10 = 753.4, mod 10 = 3.4, cut to its whole
        // digit "3", so 75.34 shows as "1:15:3" and 75.96 as "1:15:9".
        float tenths = bestTime;
        tenths *= 10f;
        tenths %= 10f;
        return RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(minutes.ToString(), ":"), secondsTens.ToString()), secondsUnits.ToString()), ":"), ((int) tenths).ToString());
    }

    /// <summary>
    /// Sums ListOfLevelBestTimes by position, so Awake must have filled the list first; index
    /// advances in step with the enumerator.
    /// </summary>
    public virtual string GetTotalTimeDigitsString()
    {
        int index = 0;
        float totalTime = 0f;
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ListOfLevelBestTimes);
        while (enumerator.MoveNext())
        {
            totalTime += ListOfLevelBestTimes[index];
            index++;
        }
        // Uses the same format as GetBestTimeString with minutes uncapped: 3725.5 seconds is 62
        // minutes, 5 seconds and 5 tenths, shown as 62:05:5.
        int minutes = (int) (totalTime / 60f);
        int seconds = (int) (totalTime % 60f);
        int secondsTens = seconds / 10;
        int secondsUnits = seconds % 10;
        float tenths = totalTime;
        tenths *= 10f;
        tenths %= 10f;
        return RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(minutes.ToString(), ":"), secondsTens.ToString()), secondsUnits.ToString()), ":"), ((int) tenths).ToString());
    }

    public virtual void BtnBackPressed()
    {
        Application.LoadLevel("MenuWorlds");
    }

    public virtual void BtnSelectLevel(int levelNumber)
    {
        LoadingScreen.Show();
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        // The scene name is the world, a dash and the level, so world 2, level 4 loads 2-4.
        Application.LoadLevel(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WorldNumber, "-"), levelNumber));
    }

    public virtual void Main()
    {
    }
}
