/*
 * Builds the menu views and helper objects that Resources.Load can hand out, keyed by path.
 * Resources.Load wraps the matching factory and Object.Instantiate calls it, so each instantiation
 * makes a fresh tree of GameObjects rather than copying a stored one. Each factory makes one root,
 * usually tagged so scripts can find it by tag, with named children that carry the listener or
 * NGUI components that clicks and lookups reach.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The views that Resources.Load names, each with just the objects, names, tags and components that
/// the scripts look up. Art is left out.
/// </summary>
public static class Prefabs
{
    /// <summary>
    /// Keyed by the exact path string given to Resources.Load; a path not listed here makes Load
    /// return null.
    /// </summary>
    public static readonly Dictionary<string, Func<GameObject>> views = new Dictionary<string, Func<GameObject>>
    {
        { "Menu/MainMenu", MainMenu },
        { "Menu/LevelSelection", LevelSelection },
        { "Menu/Loading", () => { GameObject loading = Child(null, "Loading"); loading.AddComponent<Loading>(); return loading; } },
        { "Menu/PauseMenu", PauseMenu },
        { "Menu/LevelClearMenu", LevelClearMenu },
        { "Menu/LevelFailedMenu", LevelFailedMenu },
        { "AdsManager", () => { GameObject ads = Child(null, "AdsManager", "AdsManager"); ads.AddComponent<AdsManager>(); return ads; } },
        { "BloodEffect", () => Child(null, "BloodEffect") },
    };

    static GameObject Child (GameObject parent, string name, string tag = "Untagged")
    {
        // A null parent leaves the object a root, which is how the top object of each view is
        // made.
        GameObject child = new GameObject(name) { tag = tag };
        if (parent != null)
            child.transform.parent = parent.transform;
        return child;
    }

    static void Buttons<T> (GameObject parent, params string[] names) where T : Component, new()
    {
        // Each name gets its own child with its own T.
        foreach (string name in names)
            Child(parent, name).AddComponent<T>();
    }

    static GameObject MainMenu ()
    {
        GameObject menu = Child(null, "MainMenu", "MainMenu");
        Buttons<MainMenuListener>(menu, "PlayButton", "RateUsButton", "MoreAppsButton");
        GameObject music = Child(menu, "MusicButton");
        music.AddComponent<UISprite>().spriteName = "musicon";
        UIImageButton button = music.AddComponent<UIImageButton>();
        // All three button states use musicon, the same name as the sprite.
        button.normalSprite = button.hoverSprite = button.pressedSprite = "musicon";
        music.AddComponent<MainMenuListener>();
        return menu;
    }

    static GameObject LevelSelection ()
    {
        GameObject menu = Child(null, "LevelSelection", "LevelSelection");
        GameObject panel = Child(menu, "LevelPanel");
        panel.AddComponent<UIPanel>();
        panel.AddComponent<UIScrollView>().canMoveHorizontally = true;
        GameObject[] lockArray = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            lockArray[i] = Child(panel, "" + (i + 1));
            // Level buttons sit 200 apart along x, so level 5 is at 800.
            lockArray[i].transform.localPosition = new Vector3(200 * i, 0, 0);
            foreach (string part in new[] { "Lock", "Unlocked", "LevelNumber", "StarFrame", "Star1", "Star2", "Star3", "CurrentLevel" })
                Child(lockArray[i], part).SetActive(part == "Lock");
            lockArray[i].AddComponent<LevelSelectionListener>();
        }
        Child(menu, "LevelHighlighter", "selectedlevel");
        Buttons<LevelSelectionListener>(menu, "BackButton", "NextButton");
        // LevelManager gets the same fifteen buttons, in level order.
        Child(menu, "LevelManager").AddComponent<LevelManager>().lockArray = lockArray;
        return menu;
    }

    static GameObject PauseMenu ()
    {
        GameObject menu = Child(null, "PauseMenu", "PauseMenu");
        Buttons<SubMenuListener>(menu, "ResumeButton", "RestartButton", "MenuButton");
        return menu;
    }

    static GameObject LevelClearMenu ()
    {
        // Named LevelClearMenu but tagged LevelCompleteMenu; lookups by tag use the latter.
        GameObject menu = Child(null, "LevelClearMenu", "LevelCompleteMenu");
        RatingManager rating = menu.AddComponent<RatingManager>();
        rating.stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            rating.stars[i] = Child(menu, "Star" + (i + 1));
            // The three stars start hidden.
            rating.stars[i].SetActive(false);
        }
        Buttons<SubMenuListener>(menu, "NextButton", "RestartButton", "MenuButton");
        // Its sprite starts disabled, so the look listing shows it as [hidden].
        Child(menu, "CarUnlockPopUp", "CarUnlockPopUp").AddComponent<UISprite>().enabled = false;
        Buttons<SubMenuListener>(Child(menu, "RateUsMenu", "RateUsMenu"), "LikeButton", "DisLikeButton");
        return menu;
    }

    static GameObject LevelFailedMenu ()
    {
        GameObject menu = Child(null, "LevelFailedMenu", "GameOverMenu");
        menu.AddComponent<RatingManager>();
        Child(menu, "FailDesc1", "FailDesc1");
        Child(menu, "FailDesc2", "FailDesc2");
        Buttons<SubMenuListener>(menu, "RestartButton", "MenuButton");
        return menu;
    }
}
