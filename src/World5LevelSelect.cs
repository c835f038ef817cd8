/*
 * World 5's level select. Awake makes each button past the highest passed world 5 level half
 * transparent and not clickable. A chosen level is written to PlayerPrefs together with world 5,
 * the loading screen is shown and the matching scene is loaded.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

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
        // A missing key counts as no level passed, which leaves index 0 as the only open button.
        HighestLevelPassed = PlayerPrefs.GetInt("HighestLevelPassedWorld5", 0);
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
            // With 5 levels passed, indexes 0 to 5 stay open and index 6 onward get the lock.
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
        // Saved ahead of LoadingScreen.Show and the scene load, so both values are in PlayerPrefs
        // when the level scene comes up.
        PlayerPrefs.SetInt("WorldNumber", 5);
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        LoadingScreen.Show();
        // Level 10, for example, loads scene 5-10.
        Application.LoadLevel(RuntimeServices.op_Addition("5-", levelNumber));
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
