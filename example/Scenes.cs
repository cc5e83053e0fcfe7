/*
 * Builds each scene that Engine.Load can load by name. Register maps names to builder methods.
 * Each builder creates GameObjects through the small helpers at the end, adds the scripts'
 * components, fills their Inspector fields and wires each button's onClick or trigger's pointer
 * callbacks to a handler. Engine.Load has already removed the previous scene's objects, so what a
 * builder creates is the whole scene. Creation order matters, because Engine.objects keeps it, and
 * Engine.Frame starts and updates behaviours and the finders pick their first match in that order.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Water;

/// <summary>
/// Builds the five scenes that the scripts load by name, with the objects, components and Inspector
/// values that their scripts read, and binds each button to its handler as a scene would.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The garage and level scene share this index order, so index 2 is Red in specs, models and
    /// spawned bikes, with top speed 10 + 2 * 2 = 14 in both.
    /// </summary>
    static readonly string[] Bikes = { "Yellow", "Black", "Red", "Green", "Brown" };

    public static void Register()
    {
        // A name missing here makes Engine.Load's dictionary lookup throw KeyNotFoundException.
        Engine.scenes["Main Menu"] = MainMenu;
        Engine.scenes["Bike Selection"] = Garage;
        Engine.scenes["Level Selection"] = LevelSelection;
        Engine.scenes["Loading Scene"] = LoadingScene;
        Engine.scenes["Level Scene"] = LevelScene;
    }

    static void MainMenu()
    {
        // The three menu scenes each build their own Music System, since loading removes the
        // previous one; the loading and level scenes have none.
        Music();
        MenuController menu = Object<MenuController>("Menu Controller");
        menu.YouTubeLink = "https://www.youtube.com/";
        menu.FaceBookLink = "https://www.facebook.com/";
        menu.androidRateUsLink = "https://play.google.com/store/apps/";
        menu.moreGamesLinkAndroid = "https://play.google.com/store/apps/dev";
        menu.scoreText = Text("Total Points");
        menu.mute = new Sprite { name = "Mute" };
        menu.unmute = new Sprite { name = "Unmute" };
        // The Image sits on the Audio button's own object, so Show prints the button and its
        // sprite on one line.
        menu.audioimg = Button("Audio", menu.SetAudio).gameObject.AddComponent<Image>();
        Button("Play", menu.PlayGame);
        Button("Settings", menu.OpenSettings);
        Button("Store", menu.OpenStore);
        Button("Credits", menu.ShowCredits);
        Button("More Games", menu.MoreGames);
        Button("Rate Us", menu.RateUs);
        // Buttons given a panel as parent are refused by Host while that panel is inactive,
        // because activeInHierarchy follows the parent.
        menu.settingsPanel = Panel("Settings Panel");
        Button("Facebook", menu.FaceBook, menu.settingsPanel);
        Button("YouTube", menu.YouTube, menu.settingsPanel);
        Button("Close Settings", menu.ShowMenu, menu.settingsPanel);
        menu.storePanel = Panel("Store Panel");
        Button("Close Store", menu.ShowMenu, menu.storePanel);
        menu.creditPanel = Panel("Credits Panel");
        Button("Close Credits", menu.CloseCredits, menu.creditPanel);
        menu.ratePopup = Panel("Rate Popup");
        // Of this scene's panels only the Rate Popup is hidden before the first frame.
        menu.ratePopup.SetActive(false);
        menu.panel = Panel("Panel");
    }

    static void Garage()
    {
        Music();
        BikeSelection garage = Object<BikeSelection>("Bike Selection");
        GameObject[] specs = new GameObject[5], models = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            specs[i] = Text(Bikes[i] + " Specs").gameObject;
            specs[i].GetComponent<Text>().text = Bikes[i] + " bike, top speed " + (10 + 2 * i);
            models[i] = new GameObject(Bikes[i] + " Bike");
        }
        garage.YBSpecs = specs[0]; garage.BBSpecs = specs[1]; garage.RBSpecs = specs[2]; garage.GBSpecs = specs[3]; garage.BrBSpecs = specs[4];
        garage.YellowBike = models[0]; garage.BlackBike = models[1]; garage.RedBike = models[2]; garage.GreenBike = models[3]; garage.BrownBike = models[4];
        // The Yellow bike is given no price and keeps 0.
        garage.BBPrice = 40; garage.RBPrice = 80; garage.GBPrice = 120; garage.BrBPrice = 160;
        garage.PriceTag = Text("Price Tag");
        garage.Wallet = Text("Wallet");
        garage.LockImage = new GameObject("Lock");
        garage.PlayButton = Panel("Play Button");
        // Select is a child of the Play Button object, so hiding that object makes Host refuse
        // Select as well.
        garage.selectButton = Button("Select", garage.SelectBike, garage.PlayButton).gameObject;
        garage.BuyButton = Button("Buy", garage.BuyBike).gameObject;
        Button("Next", garage.Next);
        Button("Back", garage.Back);
        Button("Store", garage.OpenStorePanel);
        Button("Menu", garage.GoToMenu);
        garage.buyPanel = Panel("Buy Panel");
        Button("Get Points", garage.OpenStorePanel, garage.buyPanel);
        Button("Close Buy Panel", garage.CloseStorePanel, garage.buyPanel);
        garage.storePanel = Panel("Store Panel");
        Button("Close Store", garage.CloseStorePanel, garage.storePanel);
    }

    static void LevelSelection()
    {
        Music();
        LevelController levels = Object<LevelController>("Level Controller");
        levels.androidRateUsLink = "https://play.google.com/store/apps/";
        levels.text = Text("Loading Text").gameObject;
        levels.text.GetComponent<Text>().text = "Loading...";
        levels.ratePopup = Panel("Rate Popup");
        Button("Rate Us", levels.RateUs, levels.ratePopup);
        Button("Close Popup", levels.ClosePopup, levels.ratePopup);
        Button("Back", levels.GoBack);
        for (int i = 0; i < 15; i++)
        {
            // All fifteen share one handler that takes no argument; before calling it, Host makes
            // the clicked button EventSystem.current's selected object.
            Button stage = Button(i == 0 ? "Button" : "Button (" + i + ")", levels.SelectStage);
            stage.gameObject.AddComponent<Image>();
            LevelLockController lockController = stage.gameObject.AddComponent<LevelLockController>();
            lockController.level = i + 1;
            lockController.button = stage.gameObject;
            // Each lock is a child of its stage button, so "Button (3)" has level 4 and the child
            // "Lock 4".
            lockController.locked = Panel("Lock " + (i + 1), stage.gameObject);
        }
    }

    static void LoadingScene()
    {
        Object<LoadingSceneController>("Loading Scene Controller");
        Text("Loading Text").text = "Loading...";
    }

    static void LevelScene()
    {
        Object<AdsManager>("Ads Manager");
        UIController ui = Object<UIController>("UI Controller");
        ui.levelComplete = Panel("Level Complete");
        Button("Next", ui.GoToNext, ui.levelComplete);
        Button("Replay", ui.RetryCompletedLevel, ui.levelComplete);
        ui.levelFailed = Panel("Level Failed");
        Button("Retry", ui.RetryFailedLevel, ui.levelFailed);
        Button("Menu", ui.GoToMenu, ui.levelFailed);
        ui.resumePopup = Panel("Resume Popup");
        Button("Resume", ui.Resume, ui.resumePopup);
        Button("No", ui.No, ui.resumePopup);

        // The game controller comes before the progress bar, whose Start looks for the spawned
        // stage's finish post. Holding Accelerate, the Yellow bike finishes stage one in 250 frames
        // with the 40 points that the Black bike costs.
        GameController game = Object<GameController>("Game Controller");
        GameObject[] bikes = new GameObject[5], stages = new GameObject[15];
        for (int i = 0; i < 5; i++)
        {
            // Each bike template carries the Current tag, but Engine.Asset then takes it out of
            // Engine.objects, so FindGameObjectWithTag sees only a bike copied into the scene.
            bikes[i] = new GameObject(Bikes[i] + " Bike") { tag = "Current" };
            Motorcycle_Controller controller = bikes[i].AddComponent<Motorcycle_Controller>();
            controller.topSpeed = 10 + 2 * i;
            // With Time.deltaTime at 0.02, acceleration 5 adds 0.1 speed per frame, so Yellow
            // reaches its top speed of 10 after 100 frames; braking 10 takes off 0.2 per frame.
            controller.acceleration = 5;
            controller.braking = 10;
            // tiltSpeed turns the bike 1.8 degrees per frame and levelSpeed levels it by up to 0.9
            // degrees per frame; the controller counts a tilt past 90 degrees either way as a
            // crash.
            controller.tiltSpeed = 90;
            controller.levelSpeed = 45;
            Engine.Asset(bikes[i]);
        }
        for (int i = 0; i < 15; i++)
        {
            stages[i] = new GameObject("Stage " + (i + 1));
            // Stage n has its finish post at 40 + 20 * (n - 1) and its checkpoint at half that, so
            // stage three has them at 80 and 40.
            Panel("Finish Post", stages[i]).transform.position = new Vector3(40 + 20 * i, 0, 0);
            Object<Checkpoint>("Checkpoint", stages[i]).transform.position = new Vector3(20 + 10 * i, 0, 0);
            // Asset removes the stage's children too, so GameObject.Find("Finish Post") can only
            // find the post of a stage copied into the scene.
            Engine.Asset(stages[i]);
        }
        game.YellowBike = bikes[0]; game.BlackBike = bikes[1]; game.RedBike = bikes[2]; game.GreenBike = bikes[3]; game.BrownBike = bikes[4];
        game.levelOne = stages[0]; game.levelTwo = stages[1]; game.levelThree = stages[2]; game.levelFour = stages[3]; game.levelFive = stages[4];
        game.levelSix = stages[5]; game.levelSeven = stages[6]; game.levelEight = stages[7]; game.levelNine = stages[8]; game.levelTen = stages[9];
        game.levelEleven = stages[10]; game.levelTwelve = stages[11]; game.levelThirteen = stages[12]; game.levelFourteen = stages[13]; game.levelFifteen = stages[14];

        ProgressBar progress = Object<ProgressBar>("Progress Bar");
        // The slider sits on the Progress Bar's own object and runs from 0 to 100.
        progress.progressBar = progress.gameObject.AddComponent<Slider>();
        progress.progressBar.maxValue = 100;
        progress.startPos = new GameObject("Start Post");

        ButtonHandler handler = Object<ButtonHandler>("Button Handler");
        // Each drive control is an EventTrigger whose press and release Host invokes with "down"
        // or "up" followed by its name.
        Drive("Accelerate", handler.AcceleratePointerDown, handler.AcceleratePointerUp);
        Drive("Brake", handler.BrakePointerDown, handler.BrakePointerUp);
        Drive("Left", handler.LeftPointerDown, handler.LeftPointerUp);
        Drive("Right", handler.RightPointerDown, handler.RightPointerUp);

        Object<WindmillScript>("Windmill").speed = 30;
        Material water = new Material { name = "Water" };
        water.SetVector("WaveSpeed", new Vector4(9, 4, -8, -3));
        water.SetFloat("_WaveScale", 0.5f);
        Renderer renderer = Object<Renderer>("Water");
        // The material is assigned before WaterBasic is added, and both happen before the first
        // frame runs any Start or Update.
        renderer.sharedMaterial = water;
        renderer.gameObject.AddComponent<WaterBasic>();
    }

    static void Music()
    {
        Object<AudioSource>("Music System").gameObject.AddComponent<MusicSystem>().clip = new AudioClip { name = "Click" };
    }

    static T Object<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // The GameObject constructor adds the object to Engine.objects, so each helper puts its
        // object in the live scene at once.
        return Panel(name, parent).AddComponent<T>();
    }

    static GameObject Panel(string name, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        return obj;
    }

    static Text Text(string name)
    {
        return Object<Text>(name);
    }

    static Button Button(string name, Action onClick, GameObject parent = null)
    {
        Button button = Object<Button>(name, parent);
        button.onClick = onClick;
        return button;
    }

    static void Drive(string name, Action down, Action up)
    {
        EventTrigger trigger = Object<EventTrigger>(name);
        trigger.pointerDown = down;
        trigger.pointerUp = up;
    }
}
