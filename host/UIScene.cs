/*
 * Builds in memory the "UI" scene that the editor would hold, and drives it the way the engine
 * does. Load first clears the scene roots and any pending level, and registers six car prefabs v1
 * to v6 in Resources. It then creates the UI root with its UIManager and one panel per screen,
 * filled with buttons (objects with an Image) and labels (objects with a Text). Next it links
 * UIManager's public fields to the objects of the same name by reflection, adds CarPoint and a
 * camera with coinSound, places the selected car when the current screen is GameUI, and broadcasts
 * Start. Frame broadcasts Update, clears the frame's key events and calls Load again when a
 * handler asked for a level. A reload therefore rebuilds every object, while static state such as
 * Global survives.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity editor's and engine's part for the "UI" scene: builds the objects the editor
/// would hold (art is a blank placeholder), serves the car prefabs through Resources, calls Start
/// and Update, and reloads the scene when Application.LoadLevel asks for it.
/// </summary>
public class UIScene
{
    /// <summary>
    /// Each name becomes a direct child of the UI root; Panel finds these by exact name, and the
    /// reflective wiring links any UIManager field that has the same name.
    /// </summary>
    static readonly string[] Screens = { "SelectMap", "SelectCar", "UpgradeCar", "LevelUp", "BuyMap", "BuyCar",
        "BuyCoin", "GameUI", "GameChoose", "GameOver", "SystemSettings" };

    public UIManager ui;
    /// <summary>The car placed for a run, or null outside one.</summary>
    public GameObject car;

    public void Load()
    {
        // Clearing the roots drops the previous scene's objects, cloned cars included, so a reload
        // starts empty. Resetting levelToLoad keeps Frame from reloading again on the next frame.
        GameObject.sceneRoots.Clear();
        Application.levelToLoad = null;
        // The ids 1 to 6 match the car buttons "1" to "6"; each prefab is served under the path
        // "v" plus its id, which Resources.Load below and in the game uses.
        for (int id = 1; id <= 6; id++)
        {
            Resources.assets["v" + id] = CarPrefab(id);
        }

        GameObject uiObject = Root("UI");
        ui = uiObject.AddComponent<UIManager>();
        foreach (string screen in Screens)
        {
            Child(uiObject, screen);
        }

        GameObject selectMap = Panel("SelectMap");
        // Button i+1 carries mapPrices[i]; text_18 to text_20 show these prices, while text_21 to
        // text_23 and Best_0 to Best_2 start empty for UIManager to fill.
        int[] mapPrices = { 100000, 200000, 350000 };
        for (int i = 0; i < 3; i++)
        {
            GameObject button = Button(selectMap, "MapButton" + (i + 1));
            // Buttons start half transparent; MapTest expects alpha 1 after a map is bought.
            button.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
            button.AddComponent<MapCoin>().MapCoin1 = mapPrices[i];
            Label(selectMap, "text_" + (18 + i), mapPrices[i].ToString());
            Label(selectMap, "text_" + (21 + i), string.Empty);
            Label(selectMap, "Best_" + i, string.Empty);
        }
        Label(selectMap, "Best_3", string.Empty);
        Label(selectMap, "text_29", string.Empty);

        GameObject selectCar = Panel("SelectCar");
        // Car "1" starts toggled on and has no MapCoin price. Buttons "2" to "6" carry 100000 to
        // 1000000, shown in text_24 to text_28.
        Button(selectCar, "1").AddComponent<Toggle>().isOn = true;
        int[] carPrices = { 100000, 250000, 500000, 750000, 1000000 };
        for (int i = 0; i < 5; i++)
        {
            GameObject button = Button(selectCar, (i + 2).ToString());
            button.AddComponent<Toggle>();
            button.AddComponent<MapCoin>().CarCoin1 = carPrices[i];
            Label(selectCar, "text_" + (24 + i), carPrices[i].ToString());
        }
        Label(selectCar, "BestSeleCar", string.Empty);

        GameObject upgradeCar = Panel("UpgradeCar");
        Label(upgradeCar, "text", string.Empty);
        for (int i = 1; i <= 4; i++)
        {
            Button(upgradeCar, "Button_image" + i);
        }
        // Only these label numbers exist on this panel.
        foreach (int i in new[] { 1, 2, 3, 4, 5, 6, 7, 14, 15, 16, 17 })
        {
            Label(upgradeCar, "text_" + i, string.Empty);
        }
        Label(upgradeCar, "BestCarUpdata", string.Empty);

        GameObject levelUp = Panel("LevelUp");
        Label(levelUp, "text_8", string.Empty);
        Label(levelUp, "text_9", string.Empty);
        Button(levelUp, "Button_up1");
        Button(levelUp, "Button_up_2");
        Button(levelUp, "Button_up_3");
        GameObject buttons = Child(levelUp, "Buttons");
        Button(buttons, "LeveBuy");
        Button(buttons, "FreeGlobalButton_up");

        GameObject buyMap = Panel("BuyMap");
        Label(buyMap, "text_10", string.Empty);
        Label(buyMap, "text_13", string.Empty);
        Button(buyMap, "MayBuy");
        Button(buyMap, "FreeGlobalButton_Map");

        GameObject buyCar = Panel("BuyCar");
        Label(buyCar, "text_11", string.Empty);
        Label(buyCar, "text_12", string.Empty);
        Button(buyCar, "CarBuy");
        Button(buyCar, "FreeGlobalButton_Car");

        GameObject settings = Panel("SystemSettings");
        Button(settings, "Music").AddComponent<Toggle>();
        Button(settings, "Sound").AddComponent<Toggle>();

        // What the editor's inspector links: each field to the object of its name.
        foreach (FieldInfo field in typeof(UIManager).GetFields())
        {
            // Find also matches inactive objects and takes the first depth-first match. A field
            // whose name matches no object keeps its value, and fields of other types than
            // GameObject, Text and Image are not set.
            GameObject found = Find(uiObject.transform, field.Name);
            if (found == null)
            {
                continue;
            }
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(ui, found);
            }
            else if (field.FieldType == typeof(Text))
            {
                field.SetValue(ui, found.GetComponent<Text>());
            }
            else if (field.FieldType == typeof(Image))
            {
                field.SetValue(ui, found.GetComponent<Image>());
            }
        }
        // Car buttons are named by digits, so no field matches them by name; they are set by hand,
        // offset by one, so CarButton1 is car 2.
        ui.CarButton1 = Find(selectCar.transform, "2");
        ui.CarButton2 = Find(selectCar.transform, "3");
        ui.CarButton3 = Find(selectCar.transform, "4");
        ui.CarButton4 = Find(selectCar.transform, "5");
        ui.CarButton5 = Find(selectCar.transform, "6");

        // CarPoint sits at height 1; CarTest expects the preview car there.
        Root("CarPoint").transform.position = new Vector3(0, 1, 0);
        GameObject camera = Root("Main Camera");
        camera.AddComponent<Camera>();
        // Program.Print reaches coinSound through Camera.main, which only looks at root objects,
        // so the camera must be a root.
        Child(camera, "coinSound").AddComponent<AudioSource>();

        car = null;
        // Only the GameUI screen places a car. SelectCarID picks the prefab, so 3 gives "v3",
        // whose clone is named "v3(Clone)".
        if (Global.CurrentUI == "GameUI")
        {
            car = (GameObject)Object.Instantiate(Resources.Load("v" + Global.SelectCarID));
        }
        // Start is broadcast last, so every object and wired field already exists; inactive
        // objects and their children get no Start.
        Broadcast("Start");
    }

    /// <summary>One frame: Update everywhere, then the scene load that the frame asked for.</summary>
    public void Frame()
    {
        // Keys are cleared only after Update, so GetKeyDown reports each event in exactly one
        // frame.
        Broadcast("Update");
        Input.keysDown.Clear();
        Input.keysUp.Clear();
        // Load runs after the whole Update pass. The requested level name is not read; the UI
        // scene is rebuilt either way.
        if (Application.levelToLoad != null)
        {
            Load();
        }
    }

    public GameObject Panel(string screen)
    {
        // Only direct children of the UI root are searched; an unknown name throws
        // NullReferenceException.
        return ui.transform.Find(screen).gameObject;
    }

    /// <summary>The object of that name below t, active or not.</summary>
    public static GameObject Find(Transform t, string name)
    {
        // Checks a child's own name before descending into it, and ignores activeSelf, unlike
        // GameObject.Find.
        foreach (Transform child in t)
        {
            GameObject found = child.name == name ? child.gameObject : Find(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    static void Broadcast(string method)
    {
        // Iterates a snapshot, so roots that a Start or Update adds (such as Instantiate clones)
        // or removes don't break the loop; new roots first get the next broadcast.
        foreach (GameObject root in GameObject.sceneRoots.ToArray())
        {
            Broadcast(root, method);
        }
    }

    static void Broadcast(GameObject gameObject, string method)
    {
        // An inactive object skips itself and its whole subtree, as Unity gives inactive objects
        // no Start or Update.
        if (!gameObject.activeSelf)
        {
            return;
        }
        // The parent receives the message before its children.
        gameObject.SendMessage(method);
        foreach (Transform child in gameObject.transform)
        {
            Broadcast(child.gameObject, method);
        }
    }

    /// <summary>
    /// The prefab is never added to sceneRoots, so it gets no broadcast and GameObject.Find can't
    /// see it; only its clones enter the scene.
    /// </summary>
    static GameObject CarPrefab(int id)
    {
        GameObject car = new GameObject("v" + id);
        CarData data = car.AddComponent<CarData>();
        data.costpart_1 = new Sprite[4];
        for (int i = 0; i < 4; i++)
        {
            data.costpart_1[i] = new Sprite { name = "part" + (i + 1) };
        }
        // Costs grow with the id: car 2's first part costs 200, 400, 600, 800.
        data.costpart1 = Costs(100 * id, 4);
        data.costpart2 = Costs(150 * id, 4);
        data.costpart3 = Costs(100 * id, 3);
        data.costpart4 = Costs(200 * id, 2);
        data.part1 = LevelupPart.Engine;
        data.part2 = LevelupPart.Suspension;
        data.part3 = LevelupPart.Tire;
        data.part4 = LevelupPart._4wd;
        car.AddComponent<Drive>();
        return car;
    }

    /// <summary>
    /// Each cost is a multiple of the first: Costs(100, 3) gives {100, 200, 300}.
    /// </summary>
    static int[] Costs(int first, int count)
    {
        int[] costs = new int[count];
        for (int i = 0; i < count; i++)
        {
            costs[i] = first * (i + 1);
        }
        return costs;
    }

    /// <summary>
    /// Only root objects are listed in sceneRoots; children are reached through their parent's
    /// transform.
    /// </summary>
    static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        GameObject.sceneRoots.Add(root);
        return root;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Being an object with an Image is what Program.Describe takes to be a button.
    /// </summary>
    static GameObject Button(GameObject parent, string name)
    {
        GameObject button = Child(parent, name);
        button.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// Being an object with a Text is what Program.Describe takes to be a label.
    /// </summary>
    static void Label(GameObject parent, string name, string text)
    {
        Child(parent, name).AddComponent<Text>().text = text;
    }
}
