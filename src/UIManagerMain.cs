/*
 * Main menu controller. Awake hides the banner ad and restores the saved music choice. The buttons
 * open and close the credits and options dialogs. The music toggle saves its choice under MusicOn.
 * Leaving for the world menu shows the loading screen and InterstitialAndRating's screen before
 * the scene changes. Awake and TglMusicPressed keep the toggle, the jukebox and the toggle's
 * default image in step.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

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
        // The loading screen is shown first, ahead of the interstitial call and the scene load.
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
            // Storing 0 here and 1 below gives the values Awake tests, where any non-zero value
            // counts as on.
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
