/*
 * Runs the main menu: it restores and toggles the saved music setting, opens and closes the info
 * dialog, and moves on to the world menu through a loading screen and an interstitial-or-rating
 * call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MainMenuScript : MonoBehaviour {
    public GameObject DlgInfo;
    public Toggle TglMusic;
    public Image TglMusicDefaultImage;
    public Button BtnInfo;
    public MainMenuScript() {}
    public virtual void Awake() {
        // The toggle works opposite to the setting. MusicOn 1, which is also the default when
        // nothing is saved, leaves the toggle off and plays music; 0 turns the toggle on and
        // pauses the music.
        if (0 != PlayerPrefs.GetInt("MusicOn", 1)) {
            TglMusic.isOn = false;
            Jukebox.PlayMenuBackgroundMusic();
            TglMusicDefaultImage.enabled = true;
        } else {
            TglMusic.isOn = true;
            Jukebox.PauseMenuBackgroundMusic();
            TglMusicDefaultImage.enabled = false;
        }
    }
    public virtual void Start() {
    }
    public virtual void Update() {
    }
    public virtual void OpenInfo() {
        DlgInfo.SetActive(true);
    }
    public virtual void CloseInfo() {
        DlgInfo.SetActive(false);
    }
    public virtual void OpenMenuSelectLevelFirst() {
        ShowLoadingScreen();
    }
    public virtual void ShowLoadingScreen() {
        LoadingScreen.Show();
        InterstitialAndRating.ShowInterstitialOrRatingScreen(1);
        Application.LoadLevel("MenuWorlds");
    }
    public virtual void TglMusicPressed() {
        // Reads the toggle's state at the moment this runs, so isOn true is taken as music off and
        // saved as 0.
        if (TglMusic.isOn) {
            Jukebox.PauseMenuBackgroundMusic();
            TglMusicDefaultImage.enabled = false;
            PlayerPrefs.SetInt("MusicOn", 0);
        } else {
            Jukebox.PlayMenuBackgroundMusic();
            TglMusicDefaultImage.enabled = true;
            PlayerPrefs.SetInt("MusicOn", 1);
        }
    }
    public virtual void QuitGame() {
        Application.Quit();
    }
}
