/*
 * Drives the menus and in-race panels of a car game. Each direct child of this object is a panel
 * looked up by name. Assigning SetCurrentUI records the name in Global.CurrentUI, shows that panel
 * and runs its setup, so the chosen screen survives scene reloads through Global. The map, car and
 * upgrade screens read and change Global.myUserData: they spend coins, add owned maps and cars,
 * raise part levels and save after each change. Upgrades run in a fixed order: CarUpgrade picks
 * the part and calls UpdataCarImage, which fills LevelNum, MaxNum and coinNum through MAXLevel and
 * Coinselect, and ClickDetermine then spends coinNum and stores the raised level. Race buttons and
 * the A and D keys set Global.CarStatus, while pause, restart, game over and ad-driven revival
 * change Time.timeScale and reload LoadScene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    /// <summary>
    /// Button_image1 to Button_image4 receive entries 0 to 3 of carData.costpart_1 when the upgrade
    /// screen opens, so that array needs at least four sprites.
    /// </summary>
    public Image Button_image1;
    public Image Button_image2;
    public Image Button_image3;
    public Image Button_image4;
    /// <summary>
    /// On the upgrade screen, text, text_2, text_4 and text_6 show the next cost of parts 1 to 4.
    /// text_1, text_3, text_5 and text_7 show their level as current/maximum, and text_14 to
    /// text_17 show their part names.
    /// </summary>
    public Text text;
    public Text text_1;
    public Text text_2;
    public Text text_3;
    public Text text_4;
    public Text text_5;
    public Text text_6;
    public Text text_7;
    /// <summary>
    /// text_9 is the confirm label of the LevelUp dialog. text_10 and text_13 are the cost and
    /// button labels of the map purchase dialog, and text_11 and text_12 are those of the car
    /// purchase dialog.
    /// </summary>
    public Text text_9;
    public Text text_10;
    public Text text_11;
    public Text text_12;
    public Text text_13;
    public Text text_14;
    public Text text_15;
    public Text text_16;
    public Text text_17;
    /// <summary>
    /// text_18 to text_20 are cleared when maps 1 to 3 are owned, and text_21 to text_23 then
    /// receive their names (text_29 does this for map 1). text_24 to text_28 are cleared for owned
    /// cars 2 to 6.
    /// </summary>
    public Text text_18;
    public Text text_19;
    public Text text_20;
    public Text text_29;
    public Text text_21;
    public Text text_22;
    public Text text_23;
    public Text text_24;
    public Text text_25;
    public Text text_26;
    public Text text_27;
    public Text text_28;

    /// <summary>
    /// BuyCarCoin and BuyMapCoin_1 become 1 once a shortfall message has been shown; after that,
    /// ClickCarBuy and ClickMapBuy send a short balance back instead of buying. BuyCoin is set to 0
    /// when an affordable upgrade is offered and is overwritten by BuyCoinConfirm.
    /// </summary>
    public int BuyCoin = 0;
    public int BuyCarCoin = 0;
    public int BuyMapCoin_1 = 0;

    /// <summary>
    /// Price of the map or car picked last. SelectMap or SelectCar reads it from the button's
    /// MapCoin component, and ClickMapBuy or ClickCarBuy spends it. Car 1 never sets CarCoin_3, so
    /// picking car 1 keeps the previous price.
    /// </summary>
    public int Mapcoin_3;
    public int CarCoin_3;

    /// <summary>
    /// MapNum and CarNum copy the ids picked last. NameNum becomes 1, 2 or 3 when SelectMap,
    /// SelectCar or UpgradeCar opens, and CoinBack uses it to return to that screen.
    /// </summary>
    public int MapNum;
    public int CarNum;
    public int NameNum;

    public int BueCoin;

    /// <summary>
    /// Component on the car preview spawned at CarPoint. Its four cost arrays give each part's
    /// level cap and prices, so it must be assigned before the upgrade screen or any upgrade method
    /// runs.
    /// </summary>
    public CarData carData;
    public GameObject Music;
    public GameObject Sound;

    public GameObject Back;
    /// <summary>
    /// MapButton1 to MapButton3 and CarButton1 to CarButton5 carry a MapCoin component that
    /// supplies MapCoin1 or CarCoin1 as the price. CarButtonN belongs to car N+1, because car 1 has
    /// no button here.
    /// </summary>
    public GameObject MapButton1;
    public GameObject MapButton2;
    public GameObject MapButton3;
    public GameObject CarButton1;
    public GameObject CarButton2;
    public GameObject CarButton3;
    public GameObject CarButton4;
    public GameObject CarButton5;
    public GameObject Button_up1;
    public GameObject Button_up_2;
    public GameObject Button_up_3;
    /// <summary>
    /// Purchase and upgrade dialogs. Each is switched on when the balance covers the price and
    /// hidden on the shortfall path whenever the free-coin button is shown instead.
    /// </summary>
    public GameObject MayBuy;
    public GameObject CarBuy;
    public GameObject LeveBuy;

    /// <summary>
    /// These buttons are visible only when AndroidSDK.IfShowFreeButton equals "1". CarUpgrade sets
    /// the upgrade one each time a part is picked.
    /// </summary>
    public GameObject FreeGlobalButton_up;
    public GameObject FreeGlobalButton_Car;
    public GameObject FreeGlobalButton_Map;

    /// <summary>
    /// Preview instance of the selected car. The old one is destroyed before a new one is spawned,
    /// so one preview exists at a time.
    /// </summary>
    private GameObject selectCarG;
    public GameObject CarPoint;
    /// <summary>
    /// ImageNum is the part, 1 to 4, chosen in CarUpgrade and raised by ClickDetermine. The two
    /// button states are 1 while accelerate or brake is held, so releasing one button can fall back
    /// to the other.
    /// </summary>
    private int ImageNum;
    private int ButtonAdvanceState;
    private int ButtonRetreatState;
    public Text text_8;

    /// <summary>
    /// LevelNum, coinNum and MaxNum carry the chosen part's current level, upgrade price and level
    /// cap from UpdataCarImage, Coinselect and MAXLevel into ClickDetermine. Those methods must run
    /// first for the values to belong to the same part.
    /// </summary>
    private int LevelNum = 0;
    private int coinNum;
    private int MaxNum;

    /// <summary>
    /// Panels keyed by child object name. Passing SetCurrentUI a name that is not a key still
    /// stores it in Global.CurrentUI but leaves every panel as it is.
    /// </summary>
    private Dictionary<string, GameObject> UITable = new Dictionary<string, GameObject>();
    /// <summary>
    /// Best_0 to Best_3 show the best distance on maps 0 to 3 on the map screen. BestSeleCar and
    /// BestCarUpdata show the selected map's best on the car and upgrade screens.
    /// </summary>
    public Text Best_0;
    public Text Best_1;
    public Text Best_2;
    public Text Best_3;
    public Text BestSeleCar;
    public Text BestCarUpdata;
    /// <summary>
    /// Write-only: storing the name first lets Update, AddFreeGlobal and the next scene's Start see
    /// the current screen, and ShowUI then switches the panels.
    /// </summary>
    public string SetCurrentUI
    {
        set
        {
            Global.CurrentUI = value;
            ShowUI(value);
        }
    }

    // Use this for initialization
    void Start()
    {
        // Only direct children are registered, and their names must be unique, because
        // Dictionary.Add throws ArgumentException on a repeated key.
        foreach (Transform item in this.transform)
        {
            UITable.Add(item.name, item.gameObject);
        }
        // Reapplies the screen stored in Global.CurrentUI, so a screen chosen before a scene load
        // opens when this scene starts.
        SetCurrentUI = Global.CurrentUI;
        if (Application.loadedLevelName == "UI")
        {
            // In the scene named UI, the spawn point for car previews is looked up by name and
            // replaces whatever was assigned to the field.
            CarPoint = GameObject.Find("CarPoint");
        }
        // Published so that GameOver can reach the UIManager of the current scene through
        // Global.UI.
        Global.UI = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        AndroidSDK.Instance.Update_BannerIsShow();
        // Escape steps back one menu level: UpgradeCar to SelectCar, and SelectCar to SelectMap.
        // On any other screen it does nothing.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Global.CurrentUI == "UpgradeCar")
            {
                SetCurrentUI = "SelectCar";

            }
            else if (Global.CurrentUI == "SelectCar")
            {
                SetCurrentUI = "SelectMap";
            }
        }

        // A and D mirror the brake and accelerate buttons. Key-up calls the matching stop method,
        // so if the opposite key is still held it takes over again.
        if (Input.GetKeyDown(KeyCode.A))
        {
            GameUI_ButtonRetreat();
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            GameUI_ButtonAdvance();
        }

        if (Input.GetKeyUp(KeyCode.A))
        {
            GameUI_ButtonRetreatStop();
        }

        if (Input.GetKeyUp(KeyCode.D))
        {
            GameUI_ButtonAdvanceStop();
        }

    }

    private void ShowUI(string UIName)
    {
        // An unknown name returns before anything changes, so the current panels stay visible.
        if (!UITable.ContainsKey(UIName))
        {
            return;
        }

        // The requested panel is set up by InitUI before it is activated. The other keys are
        // handled by the branches below.
        foreach (var item in UITable.Keys)
        {
            if (item == UIName)
            {
                InitUI(UIName);
                UITable[item].SetActive(true);
                continue;
            }
            else if (UIName == "BuyMap")
            {
                UITable["SelectMap"].SetActive(true);
            }
            else if (UIName == "BuyCar")
            {
                UITable["SelectCar"].SetActive(true);
            }
            else if (UIName == "LevelUp")
            {
                UITable["UpgradeCar"].SetActive(true);
            }
            else
            {
                // For ordinary screens, every panel other than the requested one is hidden.
                UITable[item].SetActive(false);
            }

        }
    }

    private void InitUI(string UIName)
    {
        // Runs the setup for the screen being opened. The three main screens also record NameNum
        // for CoinBack. Names without a case, such as BuyMap, BuyCar or GameOver, get no setup.
        switch (UIName)
        {
            case "SelectMap":
                NameNum = 1;
                MapColourData();
                SetBest();
                SettingRead();
                break;
            case "SelectCar":
                NameNum = 2;
                InitUI_SelectCar();
                CarColourData();
                break;
            case "UpgradeCar":
                NameNum = 3;
                InitUI_UpgradeCar();
                break;
            case "GameUI":
                InitUI_GameUI();
                break;
            case "LevelUp":
                InitUI_LevelUp();
                break;
            case "SystemSettings":
                SettingRead();
                break;
        }
    }

    void InitUI_GameUI()
    {

    }

    void InitUI_LevelUp()
    {
        // Every direct child of the LevelUp panel is switched on each time it opens, so a child
        // hidden earlier shows again. Objects outside the panel keep their state.
        foreach (Transform item in UITable["LevelUp"].transform)
        {
            item.gameObject.SetActive(true);
        }
    }

    void InitUI_SelectCar()
    {
        if (selectCarG != null)
        {
            Destroy(selectCarG);
        }
        // An unset or invalid id falls back to car 1 before its prefab is loaded.
        if (Global.SelectCarID < 1)
        {
            Global.SelectCarID = 1;
        }
        // The prefab name is "v" plus the id; for example, car 3 loads the Resources asset "v3".
        selectCarG = Instantiate(Resources.Load("v" + Global.SelectCarID)) as GameObject;
        selectCarG.transform.position = CarPoint.transform.position;
        carData = selectCarG.transform.GetComponent<CarData>();
        SetSeleCarBest();
    }

    void InitUI_UpgradeCar()
    {
        // Fills the four part rows from the saved levels of the selected car only. If that car is
        // not in carList, the rows keep their old text.
        List<Car> carList = Global.myUserData.carList;

        foreach (var item in carList)
        {
            if (item.carID == Global.SelectCarID)
            {
                // These sprites come from carData, so carData must already belong to the selected
                // car.
                Button_image1.sprite = carData.costpart_1[0];
                Button_image2.sprite = carData.costpart_1[1];
                Button_image3.sprite = carData.costpart_1[2];
                Button_image4.sprite = carData.costpart_1[3];
                int MaxLevelNum1 = MAXLevel(1);
                int MaxLevelNum2 = MAXLevel(2);
                int MaxLevelNum3 = MAXLevel(3);
                int MaxLevelNum4 = MAXLevel(4);

                // A part counts as maxed at its maximum, as in UpdataCarImage and ClickDetermine.
                // With 4 costs the maximum is 5, so level 4 still shows its cost.
                if (item.Level_0 >= MaxLevelNum1)
                {
                    text_1.text = LocalizationManager.ChangeString("Level ", "等级") 
                        + MaxLevelNum1.ToString() + "/" + (carData.costpart1.Length + 1);
                    text.text = LocalizationManager.ChangeString("Max Level", "最大等级");
                    text_14.text = LocalizationManager.ChangeString(carData.part1.ToString(), GetLevelUpPart(carData.part1));
                }
                else
                {
                    text_14.text = LocalizationManager.ChangeString(carData.part1.ToString(), GetLevelUpPart(carData.part1));
                    text_1.text = LocalizationManager.ChangeString("Level ", "等级") 
                        + item.Level_0.ToString() + "/" + (carData.costpart1.Length + 1);
                    // The cost shown is that of the next level. For example, with costpart1 =
                    // {100, 200, 300, 400} and Level_0 = 2, the label reads "2/5" and the cost
                    // costpart1[1] = 200.
                    text.text = carData.costpart1[item.Level_0 - 1].ToString();
                }

                if (item.Level_1 >= MaxLevelNum2)
                {
                    text_3.text = LocalizationManager.ChangeString("Level ", "等级") 
                        + MaxLevelNum2.ToString() + "/" + (carData.costpart2.Length + 1);
                    text_2.text = LocalizationManager.ChangeString("Max Level", "最大等级");
                    text_15.text = LocalizationManager.ChangeString(carData.part2.ToString(), GetLevelUpPart(carData.part2));
                }
                else
                {
                    text_15.text = LocalizationManager.ChangeString(carData.part2.ToString(), GetLevelUpPart(carData.part2));
                    text_3.text = LocalizationManager.ChangeString("Level ", "等级") 
                        + item.Level_1.ToString() + "/" + (carData.costpart2.Length + 1);
                    text_2.text = carData.costpart2[item.Level_1 - 1].ToString();
                }

                if (item.Level_2 >= MaxLevelNum3)
                {
                    text_5.text = LocalizationManager.ChangeString("Level ", "等级") + MaxLevelNum3.ToString() + "/" + (carData.costpart3.Length + 1);
                    text_4.text = LocalizationManager.ChangeString("Max Level", "最大等级");
                    text_16.text = LocalizationManager.ChangeString(carData.part3.ToString(), GetLevelUpPart(carData.part3));
                }
                else
                {
                    text_16.text = LocalizationManager.ChangeString(carData.part3.ToString(), GetLevelUpPart(carData.part3));
                    text_5.text = LocalizationManager.ChangeString("Level ", "等级") + item.Level_2.ToString() + "/" + (carData.costpart3.Length + 1);
                    text_4.text = carData.costpart3[item.Level_2 - 1].ToString();
                }

                if (item.Level_3 >= MaxLevelNum4)
                {
                    text_7.text = LocalizationManager.ChangeString("Level ", "等级") + MaxLevelNum4.ToString() + "/" + (carData.costpart4.Length + 1);
                    text_6.text = LocalizationManager.ChangeString("Max Level", "最大等级");
                    text_17.text = LocalizationManager.ChangeString(carData.part4.ToString(), GetLevelUpPart(carData.part4));
                    // When the shown part name equals the enum name _4wd, the leading underscore
                    // is dropped for display.
                    if (text_17.text == "_4wd")
                    {
                        text_17.text = "4wd";
                    }
                }
                else
                {
                    text_17.text = LocalizationManager.ChangeString(carData.part4.ToString(), GetLevelUpPart(carData.part4));
                    text_7.text = LocalizationManager.ChangeString("Level ", "等级") + item.Level_3.ToString() + "/" + (carData.costpart4.Length + 1);
                    text_6.text = carData.costpart4[item.Level_3 - 1].ToString();
                    if (text_17.text == "_4wd")
                    {
                        text_17.text = "4wd";
                    }
                }
            }
        }
        // After the rows, the best distance on the selected map is shown for this screen.
        SetSeleCarUpdataBest();
    }

    public void CarUpgrade(int ImageID)
    {
        // Called for a part button, with ImageID from 1 to 4. The free-coin button is refreshed,
        // then the saved level of that part is passed to UpdataCarImage, which prices it and opens
        // the dialog.
        bool show = AndroidSDK.IfShowFreeButton.Equals("1");
        FreeGlobalButton_up.SetActive(show);
        ImageNum = ImageID;
        List<Car> carList = Global.myUserData.carList;
        foreach (var item in carList)
        {
            if (Global.SelectCarID == item.carID)
            {
                // ImageID picks the level field: 1 to Level_0 up to 4 to Level_3. Other values do
                // nothing.
                switch (ImageID)
                {
                    case 1:
                        UpdataCarImage(item.Level_0, ImageID);
                        break;
                    case 2:
                        UpdataCarImage(item.Level_1, ImageID);
                        break;
                    case 3:
                        UpdataCarImage(item.Level_2, ImageID);
                        break;
                    case 4:
                        UpdataCarImage(item.Level_3, ImageID);
                        break;
                }
            }
        }

    }

    public void SelectMap(int MapID)
    {
        // Stores the choice globally and in MapNum before any ownership check, so the global map
        // id changes even when the map is locked.
        Global.SelectMapID = MapID;
        MapNum = MapID;
        bool MapOwned = false;
        // Only maps 1 to 3 have a priced button. For any other id, Mapcoin_3 keeps the price from
        // the previous call.
        if (Global.SelectMapID == 1)
        {
            Mapcoin_3 = MapButton1.GetComponent<MapCoin>().MapCoin1;
        }
        if (Global.SelectMapID == 2)
        {
            Mapcoin_3 = MapButton2.GetComponent<MapCoin>().MapCoin1;
        }
        if (Global.SelectMapID == 3)
        {
            Mapcoin_3 = MapButton3.GetComponent<MapCoin>().MapCoin1;
        }
        List<Map> mapList = Global.myUserData.mapList;

        foreach (var item in mapList)
        {
            // Map 0 goes straight to car selection. The check sits inside the loop, so it only
            // takes effect when mapList has at least one entry.
            if (MapID == 0)
            {
                SetCurrentUI = "SelectCar";
                return;
            }
            if (MapID == item.mapID)
            {
                MapOwned = true;
                break;
            }
        }
        // An owned map moves on to car selection without spending anything.
        if (MapOwned)
        {
            SetCurrentUI = "SelectCar";
            return;
        }
        else
        {
            // When the balance covers the price, the purchase dialog opens with the cost.
            // ClickMapBuy does the purchase.
            if (Global.myUserData.coin - Mapcoin_3 >= 0)
            {
                Debug.Log("打开地图购买");
                MayBuy.gameObject.SetActive(true);
                SetCurrentUI = "BuyMap";
                text_10.text = LocalizationManager.ChangeString("Unlock Cost: ", "解锁花费") + Mapcoin_3.ToString() + LocalizationManager.ChangeString("Coins", "金币");
                text_13.text = LocalizationManager.ChangeString("Confirm", "确认");
            }
            else
            {
                Debug.Log("关闭地图购买");
                foreach (var item in mapList)
                {
                    if (MapID == 0)
                    {
                        SetCurrentUI = "SelectCar";
                        return;
                    }
                }
                SetCurrentUI = "BuyMap";
                // When short, the dialog is hidden if the free-coin button is shown, and it stays
                // visible otherwise.
                bool show = AndroidSDK.IfShowFreeButton.Equals("1");
                MayBuy.gameObject.SetActive(!show);
                FreeGlobalButton_Map.SetActive(show);
                text_13.text = LocalizationManager.ChangeString("Buy Gold Coin", "知道了");
                // Marks that a shortfall was reported, so ClickMapBuy will refuse while the
                // balance is still short.
                BuyMapCoin_1 = 1;
                // The missing amount is a fixed total per map minus the balance. For example, with
                // 40000 coins, map 2 shows 200000 - 40000 = 160000.
                if (MapID == 1)
                {
                    text_10.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (100000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", "金币");
                }
                if (MapID == 2)
                {
                    text_10.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (200000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", " 金币");
                }
                if (MapID == 3)
                {
                    text_10.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (350000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", " 金币");
                }
            }
        }
    }

    public void SelectCar(Toggle t)
    {
        // Toggles in a group also fire when they switch off, and only the toggle being turned on
        // is handled.
        if (t.isOn == false)
        {
            return;
        }
        // The toggle's object name must be the car id as digits, because int.Parse throws
        // FormatException otherwise.
        int CarID = int.Parse(t.name);
        Global.SelectCarID = CarID;
        CarNum = CarID;
        SelectCarData();
        // The preview is already respawned above; here only the price is looked up, with car N+1
        // read from CarButtonN.
        if (CarID == 2)
        {
            CarCoin_3 = CarButton1.GetComponent<MapCoin>().CarCoin1;
        }
        if (CarID == 3)
        {
            CarCoin_3 = CarButton2.GetComponent<MapCoin>().CarCoin1;
        }
        if (CarID == 4)
        {
            CarCoin_3 = CarButton3.GetComponent<MapCoin>().CarCoin1;
        }
        if (CarID == 5)
        {
            CarCoin_3 = CarButton4.GetComponent<MapCoin>().CarCoin1;
        }
        if (CarID == 6)
        {
            CarCoin_3 = CarButton5.GetComponent<MapCoin>().CarCoin1;
        }
    }

    public void SelectCarData()
    {
        // Replaces the preview with the selected car's prefab at CarPoint and takes carData from
        // it. The upgrade screen's costs and sprites then refer to this car.
        if (selectCarG != null)
        {
            Destroy(selectCarG);
        }
        selectCarG = Instantiate(Resources.Load("v" + Global.SelectCarID.ToString())) as GameObject;
        selectCarG.transform.position = CarPoint.transform.position;
        carData = selectCarG.transform.GetComponent<CarData>();
    }


    public void SelectCar_RightButton()
    {
        bool CarOwned = false;
        List<Car> carList = Global.myUserData.carList;

        // Car 1 respawns its preview and opens the upgrade screen from inside the loop. As with
        // maps, this happens only when carList has entries.
        foreach (var item in carList)
        {
            if (CarNum == 1)
            {
                SelectCarData();
                SetCurrentUI = "UpgradeCar";
                break;
            }
            if (CarNum == item.carID)
            {
                CarOwned = true;
                break;
            }

        }

        // An owned car, or car 0, goes to the upgrade screen. The else branch excludes car 1, so
        // that car is never offered for purchase.
        if (CarOwned || CarNum == 0)
        {
            SetCurrentUI = "UpgradeCar";
            return;
        }
        else if (!CarOwned && CarNum != 1 && CarNum != 0)
        {
            // When the balance covers CarCoin_3, the purchase dialog shows the price and
            // ClickCarBuy completes it.
            if (Global.myUserData.coin - CarCoin_3 >= 0)
            {
                Debug.Log("汽车购买打开");
                CarBuy.gameObject.SetActive(true);
                SetCurrentUI = "BuyCar";
                text_11.text = LocalizationManager.ChangeString("Unlock Cost: ", "解锁花费") + CarCoin_3.ToString() + LocalizationManager.ChangeString("Coins", "金币");
                text_12.text = LocalizationManager.ChangeString("Confirm", "确认");
            }
            else
            {
                Debug.Log("汽车购买关闭");
                // When short, the purchase dialog is hidden if the free-coin button is shown, and
                // it stays visible otherwise.
                bool show = AndroidSDK.IfShowFreeButton.Equals("1");
                CarBuy.gameObject.SetActive(!show);
                FreeGlobalButton_Car.SetActive(show);

                // These labels are written inside the loop over carList, so they are set only when
                // at least one car is owned. Each pass writes the same values.
                foreach (var item in carList)
                {
                    if (CarNum == 1)
                    {
                        SelectCarData();
                        SetCurrentUI = "UpgradeCar";
                        break;
                    }
                    SetCurrentUI = "BuyCar";
                    text_12.text = LocalizationManager.ChangeString("Buy Gold Coin", "知道了");
                    BuyCarCoin = 1;
                    if (CarNum == 2)
                    {
                        // The missing amount is a fixed total per car minus the balance. For
                        // example, with 120000 coins, car 3 shows 250000 - 120000 = 130000.
                        text_11.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (100000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", "金币");
                    }
                    if (CarNum == 3)
                    {
                        text_11.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (250000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", "金币");
                    }
                    if (CarNum == 4)
                    {
                        text_11.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (500000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", "金币");
                    }
                    if (CarNum == 5)
                    {
                        text_11.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (750000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", "金币");
                    }
                    if (CarNum == 6)
                    {
                        text_11.text = LocalizationManager.ChangeString("Less Than ", "缺少 ") + (1000000 - Global.myUserData.coin) + LocalizationManager.ChangeString(" Gold Coins", "金币");
                    }
                }
            }
        }
    }

    public void Click_AddFreeGlobal()
    {
        // Shows an interstitial ad. AddFreeGlobal receives whether the reward applies.
        AndroidSDK.Instance.CAll_ShowInterstitialAd(new AndroidSDKGameEvent<bool>(AddFreeGlobal));
    }

    void AddFreeGlobal(bool add)
    {
        if (add)
        {
            // On success, the reward is added and saved at once, before any screen changes.
            Global.myUserData.coin += AndroidSDK.FreeGlobal;
            Global.SaveUserData();
            // Reopening the base screen of the current dialog reruns its setup, so prices and
            // buttons are judged against the new balance. Any other screen falls back to the map
            // screen.
            switch(Global.CurrentUI)
            {
                case "LevelUp":
                    OnClick();
                    break;
                case "BuyCar":
                    ClickCarBack();
                    break;
                case "BuyMap":
                    ClickMapBack();
                    break;
                default:
                    SetCurrentUI = "SelectMap";
                    break;
            }
          
        }
        else
        {
            Debug.Log(Global.CurrentUI);
        }
    }

    //汽车选择/场景选择-往左
    public void SelectCar_LeftButton()
    {
        SetCurrentUI = "SelectMap";
    }

    //汽车选择/场景选择-往右
    public void UpgradeCar_RightButton()
    {
        // Starts a race: CurrentUI is set directly rather than through SetCurrentUI, because
        // LoadScene follows and the next scene's Start opens GameUI from it. Race state kept in
        // static fields is reset first so the new run starts clean.
        Global.CurrentUI = "GameUI";
        AndroidSDK.Instance.Is_One = true;
        Global.CarStatus = CarStatusEnum.None;
        Global.Score = 0;
        Global.Meters = 0f;
        Global.Oil = 1f;
        AngelTime.TimeAll = 0;
        Global.Score = 0;
        Drive.MoneyAll = 0;
        Drive.TimeV1D = 0;
        Drive.CarDeath = false;
        Application.LoadLevel("LoadScene");
    }

    //汽车升级-往左
    public void UpgradeCar_LeftButton()
    {
        SetCurrentUI = "SelectCar";
    }

    //前进
    public void GameUI_ButtonAdvance()
    {
        ButtonAdvanceState = 1;
        Global.CarStatus = CarStatusEnum.Speedup;
    }
    //后退
    public void GameUI_ButtonRetreat()
    {
        ButtonRetreatState = 1;
        Global.CarStatus = CarStatusEnum.Brake;
    }
    //游戏界面按钮松开-前进
    public void GameUI_ButtonAdvanceStop()
    {
        // Releasing accelerate while brake is still held returns to braking. For example, hold D
        // (Speedup), press A (Brake), then release D: the status stays Brake.
        ButtonAdvanceState = 0;
        if (ButtonRetreatState == 0)
        {
            Global.CarStatus = CarStatusEnum.None;
        }
        else
        {
            GameUI_ButtonRetreat();
        }
    }

    //游戏界面按钮松开-后退
    public void GameUI_ButtonRetreatStop()
    {
        ButtonRetreatState = 0;
        if (ButtonAdvanceState == 0)
        {
            Global.CarStatus = CarStatusEnum.None;
        }
        else
        {
            GameUI_ButtonAdvance();
        }
    }
    //游戏继续-->失败之后点击
    public void GameOver_ContinueButton()
    {
        // Time.timeScale is restored because GameOver freezes it at 0. The map screen opens after
        // LoadScene.
        Global.CarStatus = CarStatusEnum.None;
        Global.CurrentUI = "SelectMap";
        Time.timeScale = 1;
        Application.LoadLevel("LoadScene");
    }

    /// <summary>
    /// Renders the camera off-screen into a render texture of the rect's size, copies rect into a
    /// texture, writes that texture as PNG and returns it.
    /// </summary>
    Texture2D CaptureCamera(Camera camera, Rect rect)
    {
        // 创建一个RenderTexture对象
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
        // 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机
        camera.targetTexture = rt;
        camera.Render();

        // 激活这个rt, 并从中中读取像素。
        RenderTexture.active = rt;
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        // ReadPixels reads from RenderTexture.active, so rt must be made active before this call
        // and released only afterwards.
        screenShot.ReadPixels(rect, 0, 0);// 注：这个时候，它是从RenderTexture.active中读取像素
        screenShot.Apply();

        // 重置相关参数，以使用camera继续在屏幕上显示
        camera.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(rt);

        // 最后将这些纹理数据，成一个png图片文件
        byte[] bytes = screenShot.EncodeToPNG();
        // The same file under Application.dataPath is overwritten on each capture.
        string filename = Application.dataPath + "/Screenshot.png";
        System.IO.File.WriteAllBytes(filename, bytes);
        Debug.Log(string.Format("截屏了一张照片: {0}", filename));

        return screenShot;
    }

    ////汽车界面--确定按钮
    public void ClickDetermine()
    {
        // The screen switch comes first, so the rows are refreshed from the saved levels before
        // this method raises one of them.
        SetCurrentUI = "UpgradeCar";
        // Nothing is spent or raised if the balance no longer covers coinNum, the price set by the
        // last UpdataCarImage.
        if (Global.myUserData.coin - coinNum < 0)
        {
            return;
        }
        List<Car> carList = Global.myUserData.carList;
        foreach (var item in carList)
        {
            if (Global.SelectCarID == item.carID)
            {
                // LevelNum still holds the level read by UpdataCarImage. For example, Level_0 = 2
                // with costs {100, 200, 300, 400} becomes 3, shows "3/5" and next cost 300, and
                // 200 coins are spent.
                if (ImageNum == 1)
                {
                    LevelNum++;
                    item.Level_0 = LevelNum;
                    text_1.text = LocalizationManager.ChangeString("Level ", "等级") + LevelNum.ToString() + "/" + (carData.costpart1.Length + 1);
                    MaxNum = MAXLevel(1);
                    if (LevelNum >= MaxNum)
                    {
                        text_14.text = LocalizationManager.ChangeString(carData.part1.ToString(), GetLevelUpPart(carData.part1));
                        text.text = LocalizationManager.ChangeString("Max Level", "最大等级");
                    }
                    else
                    {
                        text_14.text = LocalizationManager.ChangeString(carData.part1.ToString(), GetLevelUpPart(carData.part1));
                        text.text = carData.costpart1[LevelNum - 1].ToString();
                    }

                    // Coins are deducted only after the level is stored. Saving then writes both
                    // changes together.
                    Global.myUserData.coin -= coinNum;
                    Updamusic();
                    Global.SaveUserData();
                }
                else if (ImageNum == 2)
                {
                    LevelNum++;
                    item.Level_1 = LevelNum;
                    text_3.text = LocalizationManager.ChangeString("Level ", "等级") + LevelNum.ToString() + "/" + (carData.costpart2.Length + 1);
                    MaxNum = MAXLevel(2);

                    if (LevelNum >= MaxNum)
                    {
                        text_15.text = LocalizationManager.ChangeString(carData.part2.ToString(), GetLevelUpPart(carData.part2));
                        text_2.text = LocalizationManager.ChangeString("Max Level", "最大等级");
                    }
                    else
                    {
                        text_15.text = LocalizationManager.ChangeString(carData.part2.ToString(), GetLevelUpPart(carData.part2));
                        text_2.text = carData.costpart2[LevelNum - 1].ToString();
                    }
                    Global.myUserData.coin -= coinNum;
                    Global.SaveUserData();
                    Updamusic();
                }
                else if (ImageNum == 3)
                {
                    LevelNum++;
                    item.Level_2 = LevelNum;
                    text_5.text = LocalizationManager.ChangeString("Level ", "等级") + LevelNum.ToString() + "/" + (carData.costpart3.Length + 1);
                    MaxNum = MAXLevel(3);
                    if (LevelNum >= MaxNum)
                    {
                        text_16.text = LocalizationManager.ChangeString(carData.part3.ToString(), GetLevelUpPart(carData.part3));
                        text_4.text = LocalizationManager.ChangeString("Max Level", "最大等级");
                    }
                    else
                    {
                        text_16.text = LocalizationManager.ChangeString(carData.part3.ToString(), GetLevelUpPart(carData.part3));
                        text_4.text = carData.costpart3[LevelNum - 1].ToString();
                    }
              
                    Global.myUserData.coin -= coinNum;
                    Global.SaveUserData();
                    Updamusic();
                }
                else if (ImageNum == 4)
                {
                    LevelNum++;
                    item.Level_3 = LevelNum;
                    text_7.text = LocalizationManager.ChangeString("Level ", "等级") + LevelNum.ToString() + "/" + (carData.costpart4.Length + 1);
                    MaxNum = MAXLevel(4);
                    if (LevelNum >= MaxNum)
                    {
                        text_17.text = LocalizationManager.ChangeString(carData.part4.ToString(), GetLevelUpPart(carData.part4));
                        text_6.text = LocalizationManager.ChangeString("Max Level", "最大等级");
                        if (text_17.text == "_4wd")
                        {
                            text_17.text = "4wd";
                        }
                    }
                    else
                    {
                        text_17.text = LocalizationManager.ChangeString(carData.part4.ToString(), GetLevelUpPart(carData.part4));
                        text_6.text = carData.costpart4[LevelNum - 1].ToString();
                        if (text_17.text == "_4wd")
                        {
                            text_17.text = "4wd";
                        }
                    }

                    Global.myUserData.coin -= coinNum;
                    Global.SaveUserData();
                    Updamusic();
                }
            }
        }
    }

    public string GetLevelUpPart( LevelupPart levelupPart)
    {
        // Returns the Chinese display name of a part, used as the second argument of ChangeString.
        // NULL and any unlisted value give an empty string.
        string partname = string.Empty;
        switch (levelupPart)
        {
            case LevelupPart.NULL:
                break;
            case LevelupPart.Engine:
                partname = "引擎";
                break;
            case LevelupPart.Suspension:
                partname = "悬挂装置";
                break;
            case LevelupPart.Tire:
                partname = "轮胎";
                break;
            case LevelupPart._4wd:
                partname = "四轮驱动";
                break;
            case LevelupPart.flip:
                partname = "空翻";
                break;
            case LevelupPart.MassReduction:
                partname = "车辆重量";
                break;
            case LevelupPart.Fuel:
                partname = "燃料";
                break;
            default:
                break;
        }
        return partname;
    }

    //点击取消
    public void OnClick()
    {
        // Closes the upgrade dialog by reopening the upgrade screen, which also refreshes its
        // rows.
        SetCurrentUI = "UpgradeCar";
    }

    //改变等级
    public void UpdataCarImage(int Level, int ImageID)
    {
        // Called for its side effect: MAXLevel stores the part's cap in MaxNum, which the checks
        // below read.
        MAXLevel(ImageID);
        LevelNum = Level;
        // A negative level opens nothing and leaves LevelNum holding that value.
        if (Level < 0)
        {
            return;
        }
        // A part already at its cap only changes the dialog text and returns, without opening the
        // LevelUp dialog.
        if (LevelNum >= MaxNum)
        {
            text_8.text = LocalizationManager.ChangeString("Max Level", "最大等级");
            return;
        }
        // Coinselect also stores the price in coinNum for the dialog text and for ClickDetermine.
        int coinCheck = Coinselect(Level, ImageID);
        if (Global.myUserData.coin - coinCheck >= 0)
        {
            Debug.Log("等级升级关闭");
            LeveBuy.gameObject.SetActive(true);
            SetCurrentUI = "LevelUp";

            if (LevelNum >= MaxNum)
            {
                text_8.text = LocalizationManager.ChangeString("Max Level", "最大等级");
                text_9.text = LocalizationManager.ChangeString("Confirm", "确认");
                Button_up_2.SetActive(false);
            }
            else
            {
                // The affordable path clears BuyCoin and shows the price taken from coinNum.
                BuyCoin = 0;
                text_8.text = LocalizationManager.ChangeString("Upgrade Cost: ", "升级花费 ") + coinNum.ToString() + LocalizationManager.ChangeString(" Coins", " 金币");
                text_9.text = LocalizationManager.ChangeString("Confirm", "确认");
            }
        }
        else
        {
            Debug.Log("等级升级打开");
            // When short, the confirm panel is hidden and the dialog only tells the player that
            // more coins are needed.
            LeveBuy.gameObject.SetActive(false);
            SetCurrentUI = "LevelUp";
            text_8.text = LocalizationManager.ChangeString("You need buy more Coins", "你需要更多的金币");
            text_9.text = LocalizationManager.ChangeString("Buy Gold Coin", "知道了");
        }
    }

    public int Coinselect(int Level, int ImageID)
    {
        // Looks up the price of raising the given part from Level. Level must be between 1 and the
        // cost array's length, because array indexing throws IndexOutOfRangeException outside
        // that. An ImageID other than 1 to 4 gives 0.
        int coin = 0;
        if (ImageID == 1)
        {
            coin = carData.costpart1[Level - 1];
        }
        else if (ImageID == 2)
        {
            coin = carData.costpart2[Level - 1];
        }
        else if (ImageID == 3)
        {
            coin = carData.costpart3[Level - 1];
        }
        else if (ImageID == 4)
        {
            coin = carData.costpart4[Level - 1];
        }
        coinNum = coin;
        return coin;

    }

    public int MAXLevel(int ImageID)
    {
        // The cap is one more than the number of prices, because levels start at 1 and each price
        // buys one step. For example, 4 prices give a cap of 5. IDs 1 to 4 also store the cap in
        // MaxNum; any other ID returns 1 and leaves MaxNum unchanged.
        int MaxLevelCheck = 1;
        if (ImageID == 1)
        {
            MaxLevelCheck = MaxLevelCheck + carData.costpart1.Length;
            MaxNum = MaxLevelCheck;
            return MaxLevelCheck;
        }
        if (ImageID == 2)
        {
            MaxLevelCheck = MaxLevelCheck + carData.costpart2.Length;
            MaxNum = MaxLevelCheck;
            return MaxLevelCheck;
        }
        if (ImageID == 3)
        {
            MaxLevelCheck = MaxLevelCheck + carData.costpart3.Length;
            MaxNum = MaxLevelCheck;
            return MaxLevelCheck;
        }
        if (ImageID == 4)
        {
            MaxLevelCheck = MaxLevelCheck + carData.costpart4.Length;
            MaxNum = MaxLevelCheck;
            return MaxLevelCheck;
        }
        return MaxLevelCheck;
    }

    //系统设置
    public void SystemSettings()
    {
        SetCurrentUI = "SystemSettings";
    }
    //音乐设置
    public void MusicSettings()
    {
        // The toggle is inverted: unchecked stores MusicPlay = 1 and checked stores 0, matching
        // how SettingRead sets the toggle.
        if (Music.GetComponent<Toggle>().isOn == false)
        {
            Global.myUserData.MusicPlay = 1;
        }
        else
        {
            Global.myUserData.MusicPlay = 0;
        }
        Global.SaveUserData();
    }
    //返回设置
    public void BackSettings()
    {
        // Application.Quit closes the player; in the editor it has no effect.
        Application.Quit();
    }

    public void Updamusic()
    {
        // The coin sound is played only when SoundPlay is 1. UpdaMusic then chooses between
        // playing and stopping the main camera's coinSound child.
        if (Global.myUserData.SoundPlay == 1)
        {
            if (Global.myUserData.UpdaMusic == 1)
            {
                Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Play();
            }
            else
            {
                Camera.main.transform.Find("coinSound").GetComponent<AudioSource>().Stop();
            }
            
        }
    }

    //音响设置
    public void SoundSettings()
    {
        // Same inverted mapping as MusicSettings. SoundPlay and UpdaMusic are always written
        // together, so Updamusic plays whenever sound is on.
        if (Sound.GetComponent<Toggle>().isOn == false)
        {
            Global.myUserData.SoundPlay = 1;
            Global.myUserData.UpdaMusic = 1;
        }
        else
        {
            Global.myUserData.SoundPlay = 0;
            Global.myUserData.UpdaMusic = 0;
        }
        Global.SaveUserData();
    }

    //读取设置信息
    public void SettingRead()
    {
        // Pushes the saved flags onto the toggles with the inverted mapping: a stored 1 shows as
        // unchecked.
        if (Global.myUserData.MusicPlay == 1)
        {
            Music.GetComponent<Toggle>().isOn = false;
        }
        else
        {
            Music.GetComponent<Toggle>().isOn = true;
        }

        if (Global.myUserData.SoundPlay == 1)
        {
            Sound.GetComponent<Toggle>().isOn = false;
        }
        else
        {
            Sound.GetComponent<Toggle>().isOn = true;
        }
        // Each read also sets MusicPlay_1 and saves the user data.
        Global.myUserData.MusicPlay_1 = 1;
        Global.SaveUserData();
    }

    public void BackButton()
    {
        SetCurrentUI = "SelectMap";
    }


    public void ClickMapBuy()
    {
        // The purchase is refused only when the balance is short and SelectMap has reported a
        // shortfall. Otherwise Mapcoin_3 is deducted.
        if (Global.myUserData.coin - Mapcoin_3 < 0 && BuyMapCoin_1 == 1)
        {
            ClickMapBack();
            return;
        }
        else
        {
            Global.myUserData.coin -= Mapcoin_3;

            // A new map starts with best distance 0 and AimNum 400. MapNum, not the global
            // selection, picks the id.
            Map map = new Map();
            map.mapID = MapNum;
            map.bestDistance = 0;
            map.AimNum = 400;
            Global.myUserData.mapList.Add(map);
            Global.SaveUserData();
            MapColourChange();
            SetCurrentUI = "SelectMap";
        }
    }
    public void ClickMapBack()
    {
        SetCurrentUI = "SelectMap";
    }

    public void ClickCarBuy()
    {
        // Same rule as ClickMapBuy: a short balance goes back only after SelectCar_RightButton has
        // set BuyCarCoin.
        if (Global.myUserData.coin - CarCoin_3 < 0 && BuyCarCoin == 1)
        {
            ClickCarBack();
            return;
        }
        else
        {
            Global.myUserData.coin -= CarCoin_3;

            // A new car starts with all four parts at level 1, the lowest level the upgrade rows
            // can show.
            Car car = new Car();
            car.carID = CarNum;
            car.Level_0 = 1;
            car.Level_1 = 1;
            car.Level_2 = 1;
            car.Level_3 = 1;
            Global.myUserData.carList.Add(car);
            Global.SaveUserData();
            CarColourChange();
            SetCurrentUI = "SelectCar";
        }
    }
    public void ClickCarBack()
    {
        SetCurrentUI = "SelectCar";
    }

    public void SetBest()
    {
        // Writes the best distance of each owned map to its label. Maps not in mapList keep their
        // current label text.
        List<Map> mapList = Global.myUserData.mapList;
        foreach (var item in mapList)
        {

            if (item.mapID == 0)
            {
                // ToString("0") rounds to a whole number, so a best distance of 123.6 shows as
                // 124.
                Best_0.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 1)
            {
                Best_1.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");

            }
            else if (item.mapID == 2)
            {
                Best_2.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 3)
            {
                Best_3.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
        }
    }

    /// <summary>
    /// Shows the best distance of the selected map, Global.SelectMapID.
    /// </summary>
    public void SetSeleCarBest()
    {
        List<Map> mapList = Global.myUserData.mapList;
        foreach (var item in mapList)
        {
            // Only the entry of the selected map is shown. If that map is not in mapList,
            // BestSeleCar keeps its old text, and ids other than 0 to 3 are ignored.
            if (item.mapID != Global.SelectMapID)
            {
                continue;
            }
            if (item.mapID == 0)
            {
                BestSeleCar.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 1)
            {
                BestSeleCar.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");

            }
            else if (item.mapID == 2)
            {
                BestSeleCar.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 3)
            {
                BestSeleCar.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
        }
    }

    public void SetSeleCarUpdataBest()
    {
        List<Map> mapList = Global.myUserData.mapList;
        foreach (var item in mapList)
        {
            // Same lookup as SetSeleCarBest, but for the label on the upgrade screen.
            if (item.mapID != Global.SelectMapID)
            {
                continue;
            }
            if (item.mapID == 0)
            {
                BestCarUpdata.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 1)
            {
                BestCarUpdata.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");

            }
            else if (item.mapID == 2)
            {
                BestCarUpdata.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
            else if (item.mapID == 3)
            {
                BestCarUpdata.text = LocalizationManager.ChangeString("Best:", "最远距离:") + item.bestDistance.ToString("0") + LocalizationManager.ChangeString("m", "米");
            }
        }
    }

    public void CarColourChange()
    {
        // Marks the car just bought: its button alpha becomes 0.7 and its lock label is cleared.
        // CarNum 2 to 6 use CarButton1 to CarButton5.
        if (CarNum == 2)
        {
            Color color = CarButton1.GetComponent<Image>().color;
            CarButton1.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.7f);
            text_24.text = string.Empty;
        }
        if (CarNum == 3)
        {
            Color color = CarButton2.GetComponent<Image>().color;
            CarButton2.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.7f);
            text_25.text = string.Empty;
        }
        if (CarNum == 4)
        {
            Color color = CarButton3.GetComponent<Image>().color;
            CarButton3.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.7f);
            text_26.text = string.Empty;
        }
        if (CarNum == 5)
        {
            Color color = CarButton4.GetComponent<Image>().color;
            CarButton4.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.7f);
            text_27.text = string.Empty;
        }
        if (CarNum == 6)
        {
            Color color = CarButton5.GetComponent<Image>().color;
            CarButton5.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.7f);
            text_28.text = string.Empty;
        }
    }

    public void MapColourChange()
    {
        // Marks the map just bought: its button becomes fully opaque, its lock label is cleared
        // and its name is shown.
        if (MapNum == 1)
        {
            Color color = MapButton1.GetComponent<Image>().color;
            MapButton1.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 1f);
            text_18.text = string.Empty;
            text_21.text = LocalizationManager.ChangeString("Cliff", "悬崖");
        }
        if (MapNum == 2)
        {
            Color color = MapButton2.GetComponent<Image>().color;
            MapButton2.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 1f);
            text_19.text = string.Empty;
            text_22.text = LocalizationManager.ChangeString("Fastlink", "公路");
        }
        if (MapNum == 3)
        {
            Color color = MapButton3.GetComponent<Image>().color;
            MapButton3.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 1f);
            text_20.text = string.Empty;
            text_23.text = LocalizationManager.ChangeString("Snowfield", "雪地");
        }
    }

    public void MapColourData()
    {
        // Applies the owned look to every owned map each time the map screen opens, so purchases
        // from earlier sessions show too.
        List<Map> mapList = Global.myUserData.mapList;
        foreach (var item in mapList)
        {
            // Map 1 also fills text_29 with its name.
            if (item.mapID == 1)
            {
                Color color = MapButton1.GetComponent<Image>().color;
                MapButton1.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 1f);
                text_29.text = LocalizationManager.ChangeString("Country", "田园");
            }

            if (item.mapID == 1)
            {
                Color color = MapButton1.GetComponent<Image>().color;
                MapButton1.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 1f);
                text_18.text = string.Empty;
                text_21.text = LocalizationManager.ChangeString("Cliff", "悬崖");
            }
            else if (item.mapID == 2)
            {
                Color color = MapButton2.GetComponent<Image>().color;
                MapButton2.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 1f);
                text_19.text = string.Empty;
                text_22.text = LocalizationManager.ChangeString("Fastlink", "公路");
            }
            else if (item.mapID == 3)
            {
                Color color = MapButton3.GetComponent<Image>().color;
                MapButton3.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 1f);
                text_20.text = string.Empty;
                text_23.text = LocalizationManager.ChangeString("Snowfield", "雪地");
            }
        }
    }
    public void CarColourData()
    {
        List<Car> carList = Global.myUserData.carList;
        foreach (var item in carList)
        {
            // Applies the owned look, alpha 0.7 and cleared label, to each owned car from 2 to 6
            // when the car screen opens.
            if (item.carID == 2)
            {
                Color color = CarButton1.GetComponent<Image>().color;
                CarButton1.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.7f);
                text_24.text = string.Empty;
            }
            else if (item.carID == 3)
            {
                Color color = CarButton2.GetComponent<Image>().color;
                CarButton2.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.7f);
                text_25.text = string.Empty;
            }
            else if (item.carID == 4)
            {
                Color color = CarButton3.GetComponent<Image>().color;
                CarButton3.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.7f);
                text_26.text = string.Empty;
            }
            else if (item.carID == 5)
            {
                Color color = CarButton4.GetComponent<Image>().color;
                CarButton4.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.7f);
                text_27.text = string.Empty;
            }
            else if (item.carID == 6)
            {
                Color color = CarButton5.GetComponent<Image>().color;
                CarButton5.GetComponent<Image>().color = new Color(color.r, color.g, color.b, 0.7f);
                text_28.text = string.Empty;
            }
        }
    }

    #region 游戏中 暂    停
    public void GameChoose()
    {
        // Pauses the race: the pause panel opens, the banner is removed, an interstitial is
        // requested and Time.timeScale becomes 0.
        SetCurrentUI = "GameChoose";
        AndroidSDK.Instance.CAll_DestroyBannerAd();
        AndroidSDK.Instance.Pro_InterstitialAdShow(null,null,null,null);
        Time.timeScale = 0;
    }
    public void GameResume()
    {
        // Resumes through the setter, so the GameUI panel returns and time runs again.
        SetCurrentUI = "GameUI";
        AndroidSDK.Instance.Is_One = true;
        Time.timeScale = 1;
    }
    public void GameRestart()
    {
        // Restarts with the same car and map by reloading LoadScene with GameUI as the next
        // screen. It resets the same race state as UpgradeCar_RightButton.
        Global.CurrentUI = "GameUI";
        AndroidSDK.Instance.Is_One = true;
        Time.timeScale = 1;
        Global.CarStatus = CarStatusEnum.None;
        Global.Score = 0;
        Global.Meters = 0f;
        Global.Oil = 1f;
        AngelTime.TimeAll = 0;
        Drive.MoneyAll = 0;
        Drive.TimeV1D = 0;
        Drive.CarDeath = false;
        Application.LoadLevel("LoadScene");
    }
    public void GameReexit()
    {
        // Leaves the race for the map screen and resets the car selection to car 1.
        Global.CurrentUI = "SelectMap";
        AndroidSDK.Instance.CAll_DestroyBannerAd();
        Global.SelectCarID = 1;
        Global.CarStatus = CarStatusEnum.None;
        Time.timeScale = 1;
        Application.LoadLevel("LoadScene");
    }
    #endregion

    #region 界面返回键
    public void CoinBack()
    {
        // Returns to whichever main screen last set NameNum. Any other value leaves the screen
        // unchanged.
        if (NameNum == 1)
        {
            SetCurrentUI = "SelectMap";
        }
        else if (NameNum == 2)
        {
            SetCurrentUI = "SelectCar";
        }
        else if (NameNum == 3)
        {
            SetCurrentUI = "UpgradeCar";
        }
    }
    #endregion

    #region BUYCOINMap
    //购买金币界面
    public void BuyCoinOption(int SceneName)
    {
        // Opens the coin shop. SceneName is ignored.
        SetCurrentUI = "BuyCoin";
    }

    public void BuyCoinConfirm(int Coin)
    {
        // Only records the chosen amount in BuyCoin; no coins are added here.
        BuyCoin = Coin;
    }
    #endregion

    //游戏失败界面
    public void GameOver()
    {
        // Ends the run: the selection is reset to car 1, play is frozen and the death flag is
        // cleared.
        Global.CurrentUI = "GameOver";
        Global.SelectCarID = 1;
        Global.CarStatus = CarStatusEnum.None;
        Time.timeScale = 0;
        Drive.CarDeath = false;
        // When a UIManager has registered itself in Global.UI, its GameOver panel is shown in
        // place. Otherwise the map screen is reached by reloading LoadScene.
        if (Global.UI != null)
        {
            Global.UI.GetComponent<UIManager>().SetCurrentUI = "GameOver";
        }
        else
        {
            Global.CurrentUI = "SelectMap";
            Application.LoadLevel("LoadScene");
        }
        AndroidSDK.Instance.CAll_DestroyBannerAd();
    }

    public void GameResurgence()
    {
        // Revival depends on the ad result that AD_click receives.
        AndroidSDK.Instance.CAll_ShowInterstitialAd(new AndroidSDKGameEvent<bool>(AD_click));
    }

    void AD_click(bool succ)
    {
        if (succ)
        {
            // On success, the car is lifted 2 units, given a new rotation, refuelled and resumed.
            Global.drive.transform.position += new Vector3(0, 2, 0);
            Global.drive.transform.rotation = new Quaternion();
            Global.Oil = 1;
            Time.timeScale = 1;
            SetCurrentUI = "GameUI";
        }
        else
        {
            // On failure, a toast is shown and the run ends through GameOver.
            AndroidSDK.Instance.ShowToast("复活失败");
            GameOver();
        }
    }

}
