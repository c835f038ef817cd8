/*
 * World menu: back loads the main menu scene, and choosing a world shows the loading screen before
 * loading that world's level-select scene.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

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

    public virtual void BtnSelectWorld(int worldNumber)
    {
        LoadingScreen.Show();
        // Scene name is "MenuWorld" plus the number, e.g. 3 loads "MenuWorld3".
        Application.LoadLevel(RuntimeServices.op_Addition("MenuWorld", worldNumber));
    }

    public virtual void Main()
    {
    }
}
