/*
 * Base class for the UI tests. Its constructor points Application.dataPath at a new temporary
 * folder, resets the Global, Time and AndroidSDK state that the tests touch, and loads the scene;
 * Dispose deletes that folder. Helpers read panels and labels, press keys through Input for one
 * frame, and open the upgrade screen through map 0 and car toggle 1. Parallel test runs are turned
 * off because all of this state is static.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh player (an empty data folder, Global reset) in the scene the host builds.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly UIScene scene = new UIScene();

    protected SceneTest()
    {
        // The invariant culture keeps number formatting in label text the same on every machine.
        CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        // A unique folder for each test keeps one test's save files from reaching another.
        Application.dataPath = Path.Combine(Path.GetTempPath(), "uitest-" + Guid.NewGuid().ToString("N"));
        Application.quitting = false;
        Global.CurrentUI = "SelectMap";
        Global.myUserData = null;
        Global.UI = null;
        Global.drive = null;
        Global.SelectCarID = 0;
        Global.SelectMapID = 0;
        Global.CarStatus = CarStatusEnum.None;
        Time.timeScale = 1;
        AndroidSDK.AdFails = false;
        // Loading comes last, so the scene starts from the reset state.
        scene.Load();
    }

    public void Dispose()
    {
        if (Directory.Exists(Application.dataPath))
        {
            Directory.Delete(Application.dataPath, true);
        }
    }

    protected UIManager ui { get { return scene.ui; } }

    protected static UserData data { get { return Global.myUserData; } }

    protected bool Shown(string screen)
    {
        return scene.Panel(screen).activeSelf;
    }

    protected string TextOf(string name)
    {
        return UIScene.Find(ui.transform, name).GetComponent<Text>().text;
    }

    protected void Click(string toggleName)
    {
        Toggle toggle = UIScene.Find(ui.transform, toggleName).GetComponent<Toggle>();
        toggle.isOn = true;
        ui.SelectCar(toggle);
    }

    protected void OpenUpgradeScreen()
    {
        ui.SelectMap(0);
        Click("1");
        ui.SelectCar_RightButton();
    }

    protected void Key(KeyCode key, bool down)
    {
        (down ? Input.keysDown : Input.keysUp).Add(key);
        scene.Frame();
    }

    protected static float Alpha(GameObject button)
    {
        return button.GetComponent<Image>().color.a;
    }

    /// <summary>Reads the save file as the next run would.</summary>
    protected static UserData Saved()
    {
        Global.myUserData = null;
        return Global.myUserData;
    }
}
