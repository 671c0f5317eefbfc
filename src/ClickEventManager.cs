/*
 * Routes a clicked GUI label to game actions. The two-argument overload matches the label against
 * fixed strings and then calls the MenuManager._menuManager and GameManager._manager singletons,
 * changes StaticVariables, messages the main camera, or sets LoadingGame.levelname before loading
 * LoadingScene. The one-argument overload only logs. Matching is exact and case-sensitive, and
 * unknown labels do nothing.
 */
using UnityEngine;

public class ClickEventManager: MonoBehaviour {
    
    public static void CheckGUIClick(string clickedGUI) {
        if (clickedGUI == null) {
            return;
        }
        Debug.Log(clickedGUI);
        switch (clickedGUI) {
        // This is the only case in this overload, and it just logs.
        case "Setting":
            Debug.Log("setting clicked");
            break;
        }
    }
    
    public static void CheckGUIClick(string clickedGUI, GameObject _obj) {
        if (clickedGUI == null) {
            return;
        }
        Debug.Log(clickedGUI);
        switch (clickedGUI) {
        case "SETTINGS":
            MenuManager._menuManager.OnSettingsClick();
            break;
        case "ZOOM":
            break;
        case "ACCEL":
            GameManager._manager.acclometer = !GameManager._manager.acclometer;
            break;
        case "PLAY":
            MenuManager._menuManager.OnPlayClick();
            break;
        // The mission labels match only these exact spellings, so callers must send identical
        // strings.
        case "SATRT MISSION 1":
            MenuManager._menuManager.OnStartMission(1);
            break;
        case "SATRT MISSION 2":
            MenuManager._menuManager.OnStartMission(2);
            break;
        case "NEXT":
            MenuManager._menuManager.NextButtonClick();
            break;
        case "PRE":
            MenuManager._menuManager.PreButtonClick();
            break;
        case "NEXT1":
            MenuManager._menuManager.NextButtonClick1();
            break;
        case "PRE1":
            MenuManager._menuManager.PreButtonClick1();
            break;
        case "PLAYMISSION":
            GameManager._manager.OFFLevelDetails();
            break;
        case "SHOOT":
            GameManager._manager.BulletShoot();
            break;
        case "SETTINGS_HOME":
            MenuManager._menuManager.OnSettingsHome();
            break;
        case "STORE":
            MenuManager._menuManager.OnStoreClick();
            break;
        case "STORE_HOME":
            MenuManager._menuManager.ONStoreHomeClick();
            break;
        // Each gun button sets the shared index before sending SetGun, so the camera's handler
        // reads the new number.
        case "GUN0":
            StaticVariables._selectedGunNumber = 0;
            Camera.main.SendMessage("SetGun");
            break;
        case "GUN1":
            StaticVariables._selectedGunNumber = 1;
            Camera.main.SendMessage("SetGun");
            break;
        case "GUN2":
            StaticVariables._selectedGunNumber = 2;
            Camera.main.SendMessage("SetGun");
            break;
        case "GUN3":
            StaticVariables._selectedGunNumber = 3;
            Camera.main.SendMessage("SetGun");
            break;
        case "GUN4":
            StaticVariables._selectedGunNumber = 4;
            Camera.main.SendMessage("SetGun");
            break;
        case "GUNBUYBUTTON":
            Camera.main.SendMessage("BUYGUN");
            break;
        case "THEME_HOME":
            MenuManager._menuManager.OnThemeHomeClick();
            break;
        // Any theme other than Theme1 starts Theme2Level1. levelname is set before LoadingScene
        // loads, so it can be read there.
        case "GUNSELECTION_PLAY":
            if (StaticVariables.ThemeName == "Theme1") {
                LoadingGame.levelname = "Theme1Level1";
                Application.LoadLevel("LoadingScene");
            } else {
                LoadingGame.levelname = "Theme2Level1";
                Application.LoadLevel("LoadingScene");
            }
            break;
        case "PAUSE":
            GameManager._manager.LevelPause();
            break;
        // The flag flips before ChangeTexture is sent, so the AudioEffect object sees the new
        // value.
        case "SOUND":
            StaticVariables.soundOff = !StaticVariables.soundOff;
            GameObject.Find("AudioEffect").SendMessage("ChangeTexture");
            break;
        case "HOME":
            LoadingGame.levelname = "Menu";
            Application.LoadLevel("LoadingScene");
            break;
        case "NEXT MISSION":
            GameManager._manager.NextMission();
            break;
        // Both retry labels reload the scene that is open now, going through LoadingScene.
        case "RETRY":
        case "RETRY MISSION":
            LoadingGame.levelname = Application.loadedLevelName;
            Application.LoadLevel("LoadingScene");
            break;
        case "STORE_NEXT":
            MenuManager._menuManager.OnStoreNext();
            break;
        case "STORE_PRE":
            MenuManager._menuManager.OnStorePre();
            break;
        case "FB":
            break;
        case "FBMSG":
            break;
        case "TWITTER":
            break;
        case "WATSAPP":
            break;
        case "MG":
            Debug.Log("more...");
            GameConfigs.Instance.ShowMoregames();
            break;
        case "P CODE":
            break;
        }
    }
}
