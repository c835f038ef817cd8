/*
 * Runs the world-select menu: it shows the banner, goes back to MenuMain, and stores the chosen
 * WorldNumber in PlayerPrefs before loading MenuLevels, where UIManagerLevels reads it.
 */
using System;
using UnityEngine;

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
        PlayerPrefs.SetInt("WorldNumber", worldNumber);
        Application.LoadLevel("MenuLevels");
    }

    public virtual void Main()
    {
    }
}
