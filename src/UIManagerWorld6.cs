/*
 * Level select for the world that PlayerPrefs names, or world 1 if none is saved. Awake greys out
 * and disables every level button past the highest level passed in that world. Choosing a level
 * saves its number and loads that world-and-level scene. In world 5 the twelfth button is hidden
 * and dropped first.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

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
        // The key is the prefix followed by the world number, e.g. HighestLevelPassedWorld2; with
        // nothing stored no level counts as passed (0).
        HighestLevelPassed = PlayerPrefs.GetInt(RuntimeServices.op_Addition("HighestLevelPassedWorld", WorldNumber), 0);
        if (WorldNumber == 5)
        {
            ListOfLevelBtns[11].gameObject.SetActive(false);
            // Removed before the loop, so every later button moves down one index and unlocks one
            // passed level sooner.
            ListOfLevelBtns.RemoveAt(11);
        }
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
            // Index n stays open once HighestLevelPassed reaches n: with 2 passed, indexes 0 to 2
            // stay usable and 3 onward are locked.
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
        LoadingScreen.Show();
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        // The scene name is world, dash, level: world 2, level 4 loads 2-4.
        Application.LoadLevel(RuntimeServices.op_Addition(RuntimeServices.op_Addition(WorldNumber, "-"), levelNumber));
    }

    public virtual void Main()
    {
    }
}
