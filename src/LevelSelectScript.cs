/*
 * Shows the world-1 level buttons, dims and disables every button past the saved highest level
 * passed, and on a pick stores world 1 and the chosen level in PlayerPrefs before loading that
 * level's scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LevelSelectScript : MonoBehaviour {
    public List<Button> ListOfLevelBtns;
    public int HighestLevelPassed;
    public LevelSelectScript() {}
    public virtual void Awake() {
        HighestLevelPassed = PlayerPrefs.GetInt("HighestLevelPassedWorld1", 0);
        int counter = 0;
        foreach (Button btnLevelNfo in ListOfLevelBtns)
        {
            // The index starts at 0. With HighestLevelPassed 3, buttons 0 to 3 stay active and
            // button 4 onward is dimmed. With no saved value, only button 0 stays active.
            if (counter > HighestLevelPassed) {
                // Color is a struct, so its alpha is changed on a copy and the copy is assigned
                // back to the Image.
                Color colorCheck = ((Image)btnLevelNfo.GetComponent(typeof(Image))).color;
                colorCheck.a = 0.5f;
                ((Image)btnLevelNfo.GetComponent(typeof(Image))).color = colorCheck;
                btnLevelNfo.interactable = false;
            }
            counter++;
        }
    }
    public virtual void Start() {
    }
    public virtual void Update() {
    }
    public virtual void BtnSelectLevel(int levelNumber) {
        ShowLoadingScreen(levelNumber);
    }
    public virtual void ShowLoadingScreen(int levelNumber) {
        PlayerPrefs.SetInt("WorldNumber", 1);
        PlayerPrefs.SetInt("LevelNumber", levelNumber);
        LoadingScreen.Show();
        // Level 5 loads the scene named "1-5".
        Application.LoadLevel(System.String.Concat("1-", levelNumber));
    }
    public virtual void BtnBackPressed() {
        Application.LoadLevel("MenuWorlds");
    }
}
