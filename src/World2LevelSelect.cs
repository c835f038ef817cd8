/*
 * Runs a level-select menu fixed to world 2. Awake reads HighestLevelPassedWorld2 and dims and
 * locks every button past the next playable level. Selecting a level stores WorldNumber 2 and
 * LevelNumber in PlayerPrefs, shows the loading screen and loads the scene named 2- plus the
 * level, e.g. 2-3. Unlike UIManagerLevels, it shows no best times.
 */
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
            object element = enumerator.Current;
            if (!(element is Button))
            {
                element = RuntimeServices.Coerce(element, typeof(Button));
            }
            Button current = (Button) element;
            // index is 0-based, so with HighestLevelPassed 2, buttons 0 to 2 stay open and every
            // button from 3 on is locked.
            if (index > HighestLevelPassed)
            {
                Color color = current.GetComponent<Image>().color;
                color.a = 0.5f;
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
        PlayerPrefs.SetInt("WorldNumber", 2);
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        LoadingScreen.Show();
        Application.LoadLevel(RuntimeServices.op_Addition("2-", levelNumber));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
