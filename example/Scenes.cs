// Builds each scene's objects in code, as its scene file would hold them: the scene's controller on
// "controller", the objects its fields and GameObject.Find name, in the start state the scripts
// imply, buttons wired to the script methods, an AudioScript with blank clips, and a camera.
// Art is blank: sprites have no image.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each Build adds new objects for one scene. Wire looks objects up by name in Engine.Objects when
/// it is called, so anything created after Wire is never put into the script's fields.
/// </summary>
static class Scenes
{
    /// <summary>Buttons with the panel that lies in front of them: while the panel is shown, it takes their clicks.</summary>
    public static readonly Dictionary<GameObject, GameObject> panelInFront = new Dictionary<GameObject, GameObject>();

    public static void Build(string scene)
    {
        // The dictionary is static and would otherwise still hold the previous scene's buttons;
        // after clearing, only Vending adds entries.
        panelInFront.Clear();
        // The camera, AudioScript and Hit are made for every scene before its own objects, so Wire
        // can find Hit and AudioScript by name anywhere.
        Obj("Main Camera").AddComponent<Camera>();
        var audio = Obj("AudioScript").AddComponent<AudioScript>();
        // Each public AudioClip field of AudioScript gets a blank clip named after the field, so
        // no clip field stays null.
        foreach (var field in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            field.SetValue(audio, new AudioClip { name = field.Name });
        Obj("Hit").AddComponent<ParticleSystem>();
        // AtmOptions and Disassembling have no case and get only the three shared objects above.
        switch (scene)
        {
            case "MainMenu": MainMenu(); break;
            case "Selection": Selection(); break;
            case "AtmLogin": AtmLogin(); break;
            case "Withdrawal": Withdrawal(); break;
            case "BillsMenu": BillsMenu(); break;
            case "FastCash": FastCash(); break;
            case "MiniStatement": case "BalanceInquiry": Statement(); break;
            case "FundsTransfer": FundsTransfer(); break;
            case "PinChange": PinChange(); break;
            case "VendingMenu": VendingMenu(); break;
            case "Chocolate": case "CupCake": case "Food": Vending(); break;
        }
    }

    /// <summary>
    /// The parent is set before the local position, so x and y are relative to the parent; with no
    /// parent they are world coordinates.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y);
        o.SetActive(active);
        return o;
    }

    static GameObject Sprite(string name, float x, float y, GameObject parent = null)
    {
        var o = Obj(name, parent, x, y);
        o.AddComponent<SpriteRenderer>();
        return o;
    }

    static GameObject Text(string name, string text = "", GameObject parent = null, bool active = true)
    {
        var o = Obj(name, parent, active: active);
        o.AddComponent<Text>().text = text;
        return o;
    }

    /// <summary>
    /// click may be null; Vending passes null and sets onClick afterwards, because its lambda needs
    /// the button that this call returns.
    /// </summary>
    static Button Button(string name, Action click, GameObject parent = null, bool active = true, bool interactable = true)
    {
        var button = Obj(name, parent, active: active).AddComponent<Button>();
        button.onClick = click;
        button.interactable = interactable;
        return button;
    }

    /// <summary>
    /// maxValue 10 with the default minValue 0, so the slider clamps its value to 0 to 10.
    /// </summary>
    static void Slider(GameObject parent) => Obj("loadingSilder", parent).AddComponent<Slider>().maxValue = 10;

    static void Keypad(GameObject pad, Action<int> digit, Action clear, Action cancel)
    {
        for (int i = 0; i < 10; i++)
        {
            // A copy for each pass: the lambda would otherwise capture the shared loop variable
            // and every button would pass 10.
            int value = i;
            Button(i.ToString(), () => digit(value), pad);
        }
        Button("clear", clear, pad);
        Button("Cancel", cancel, pad);
    }

    /// <summary>A PIN field that is tapped to open the keypad; its collider starts off.</summary>
    static void Field(string name, float y)
    {
        var field = Obj(name, null, 0, y);
        var box = field.AddComponent<BoxCollider2D>();
        box.size = new Vector2(2, 0.5f);
        box.enabled = false;
        field.AddComponent<pinchangerCollider_t>();
    }

    /// <summary>The two-field entry of BillsMenu, FundsTransfer and PinChange.</summary>
    static void TwoFields(Action<int> digit, Action clear, Action cancel, Action enter, Action next, float y1, float y2)
    {
        // The pad starts hidden, but Wire still finds its buttons by name, since it searches
        // Engine.Objects and not just shown objects.
        var pad = Obj("padButton", active: false);
        Keypad(pad, digit, clear, cancel);
        // Enter starts not interactable and nextScene starts hidden, so the scripts must turn them
        // on.
        Button("Enter", enter, pad, interactable: false);
        Button("nextScene", next, active: false);
        foreach (var text in new[] { "pinTxt", "pinSterics", "pinTxt2", "pinSterics2" }) Text(text);
        Obj("hidden1", active: false);
        Obj("hidden2", active: false);
        Field("newPin", y1);
        Field("RePin", y2);
        // The arrow starts at x 0, level with the first field.
        Sprite("Arrow", 0, y1);
    }

    /// <summary>
    /// These script fields are filled from an object with another name: nextButton and nextbutton
    /// from nextScene, enterButton from Enter.
    /// </summary>
    static readonly (string field, string name)[] aliases = { ("nextButton", "nextScene"), ("nextbutton", "nextScene"), ("enterButton", "Enter") };

    /// <summary>Fills the script's unset fields with the scene's objects of the same name, as a scene file holds them.</summary>
    static void Wire(object script)
    {
        foreach (var field in script.GetType().GetFields())
        {
            // With no matching alias, FirstOrDefault gives a tuple of nulls, so the name falls
            // back to the field's own name.
            string name = aliases.FirstOrDefault(a => a.field == field.Name).name ?? field.Name;
            var o = Engine.Objects.FirstOrDefault(g => g.name == name);
            // ArrayOfPadButtons is replaced even when already set, by the objects named 0 to 9 in
            // order. This check comes before the null check, because no object has that name.
            // First throws if a digit button is missing.
            if (field.Name == "ArrayOfPadButtons")
                field.SetValue(script, Enumerable.Range(0, 10).Select(i => Engine.Objects.First(g => g.name == i.ToString())).ToArray());
            else if (o == null || field.GetValue(script) != null) continue;
            else if (field.FieldType == typeof(GameObject)) field.SetValue(script, o);
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
                field.SetValue(script, typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(field.FieldType).Invoke(o, null));
        }
    }

    static void MainMenu()
    {
        var c = Obj("controller").AddComponent<finalControoler>();
        Obj("canvas");
        Obj("kids");
        Slider(Obj("loadingScreen", active: false));
        var exit = Obj("exitDialogPanel");
        Button("YesQuit", c.YesQuit, exit);
        Button("NoQuit", c.NoQuit, exit);
        // policy_Ok is a child of the hidden policy text, so it cannot be clicked until policy is
        // shown.
        Button("policy_Ok", c.policy_Ok, Text("policy", "Privacy policy", active: false));
        Obj("celebrationParticles").AddComponent<ParticleSystem>();
        Button("Play", c.Play);
        Button("Rate", c.Rate);
        Button("policy_btn", c.policy_btn);
        Button("mainMenu", c.mainMenu);
        Button("Restart", c.Restart);
        Wire(c);
        var ads = Obj("TsAdsManager").AddComponent<TsAdsManager>();
        ads.PSUnityID = "unity-game-id";
        ads.PSVungleAd = "vungle-app-id";
        ads.PSPlacementID = "vungle-placement";
        ads.GooglePackage = Application.identifier;
    }

    static void Selection()
    {
        var c = Obj("controller").AddComponent<selectionController_t>();
        Slider(Obj("loadingScreen", active: false));
        Button("Play", () => c.Play(0));
        // Both buttons call the same Play, with 0 and 1; DinnerWare starts not interactable.
        Button("DinnerWare", () => c.Play(1), interactable: false);
        Obj("lockButton");
        Button("Homescene", c.Homescene);
        Button("Rateus", c.Rateus);
        Wire(c);
    }

    static void AtmLogin()
    {
        var c = Obj("controller").AddComponent<login_t>();
        var pad = Obj("padButton", active: false);
        Text("pinTxt", parent: pad);
        Text("pinSterics", parent: pad);
        Keypad(pad, c.EnterPin, c.clear, c.Cancel);
        Button("Enter", c.Enter, pad);
        Text("hint", "Your PIN is 1111", active: false);
        // hintChanged is built first as the argument, and it is hidden, so pinCodeTxtHint, as its
        // child, is not shown either.
        Text("pinCodeTxtHint", "Your PIN is ", Obj("hintChanged", active: false));
        Button("nextScene", c.nextScene, active: false);
        Text("error", "Wrong PIN", active: false);
        // Wire runs before the arrow, card and slot exist, so none of them can go into the
        // controller's fields.
        Wire(c);
        Sprite("Arrow", 1.8f, -1.2f);
        var card = Sprite("atm_card", 1.88f, -3.27f);
        // The card's collider lets a drag press it; the slot's box is 1 by 0.3 at (1.8, -2).
        card.AddComponent<BoxCollider2D>();
        card.AddComponent<atm_pin_drag_t>();
        card.AddComponent<pinCollision_t>();
        Obj("card_slot", null, 1.8f, -2f).AddComponent<BoxCollider2D>().size = new Vector2(1, 0.3f);
    }

    static void Withdrawal()
    {
        var c = Obj("controller").AddComponent<withDrawlController_t>();
        // Unlike AtmLogin, the pad starts shown here.
        var pad = Obj("padButton");
        Text("pinTxt", parent: pad);
        Keypad(pad, c.EnterPin, c.clear, c.Cancel);
        Button("Enter", c.Enter, pad);
        Text("hint", "Type an amount that is a multiple of 50", active: false);
        var prefabs = Obj("prefabs", active: false);
        Sprite("oneHundred", 0, 0, prefabs);
        Sprite("fifty", 0, 0, prefabs);
        Obj("textLid", active: false);
        Obj("closeLid");
        Obj("slip", active: false);
        Button("nextScene", c.nextScene, active: false);
        Obj("text1");
        Obj("text2");
        Text("outofCash", "The ATM is out of cash", active: false);
        Text("cashpopup", "Unscrew the door and put the cash in", active: false);
        // driver sits at screwDriver's position as its child and carries the 3D collider, so a
        // press works on driver but is refused on screwDriver.
        Obj("driver", Sprite("screwDriver", 6, -1.65f)).AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1);
        Sprite("driverHead", 0, 0, Obj("screwDriverTop", active: false)).GetComponent<SpriteRenderer>().flipX = true;
        var door = Sprite("door", 0, -1.8f);
        c.screws = new GameObject[4];
        // Slots 4 to 7 repeat the corners of 0 to 3: i % 2 picks left or right and i % 4 < 2 picks
        // top or bottom. Only the first four get screws.
        for (int i = 0; i < 8; i++)
        {
            float x = i % 2 == 0 ? -0.8f : 0.8f, y = i % 4 < 2 ? 0.5f : -0.5f;
            Obj("doorSlot" + i, door, x, y);
            if (i >= 4) continue;
            // y - 1.8 adds the door's -1.8, so each screw sits on its slot's world point: screw0
            // and doorSlot0 are both at (-0.8, -1.3).
            c.screws[i] = Sprite("screw" + i, x, y - 1.8f);
            c.screws[i].AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 1);
            c.screws[i].AddComponent<screwCollision>();
        }
        c.openScrew = new Sprite { name = "openScrew" };
        c.closeScrew = new Sprite { name = "closeScrew" };
        Sprite("cash", 6, -1.81f);
        // Alpha 0, so the shadow starts invisible; rollShadow below starts the same way.
        Sprite("cashShadow", 0, -1.6f).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        Text("outofRecepit", "The ATM is out of receipt paper", active: false);
        Text("recepitPopup", "Put a new paper roll in", active: false);
        Sprite("reciptDoor", 1.8f, -1.82f);
        Sprite("roll", 6, -2.2f);
        Sprite("rollShadow", 1.8f, -1.2f).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        // Wire keeps the screws array set above, because it fills only null fields.
        Wire(c);
    }

    static void BillsMenu()
    {
        var c = Obj("controller").AddComponent<billController_t>();
        // Fields at heights 0.95 and -0.07; the arrow starts level with the first one.
        TwoFields(c.EnterPin, c.clear, c.Cancel, c.Enter, c.nextScene, 0.95f, -0.07f);
        var options = Obj("optionButttons");
        string[] bills = { "Account 1243, amount 100", "Account 2000, amount 150", "Account 2500, amount 200", "Account 3000, amount 300" };
        c.arrayOfBill = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // A copy for each pass, as in Keypad, so MenueButton i passes i; bill i starts hidden
            // and has the same index.
            int bill = i;
            Button("MenueButton" + i, () => c.MenueButton(bill), options);
            c.arrayOfBill[i] = Text("bill" + i, bills[i], active: false);
        }
        Fields();
        Obj("slip", active: false);
        Text("hint", "Paying the bill", active: false);
        Text("invalidAmount", "Invalid amount", active: false);
        Text("invalidAccountNumber", "Invalid account number", active: false);
        Wire(c);
    }

    static void Fields()
    {
        Text("accountTxt", "Account number", active: false);
        Obj("accountField", active: false);
        Text("amountTxt", "Amount", active: false);
        Obj("amountField", active: false);
    }

    static void FundsTransfer()
    {
        var c = Obj("controller").AddComponent<fundsController_t>();
        TwoFields(c.EnterPin, c.clear, c.Cancel, c.Enter, c.nextScene, 0.56f, -0.24f);
        // A single MenueButton here, which passes no index.
        Button("MenueButton", c.MenueButton, Obj("optionButttons"));
        Fields();
        Obj("slip", active: false);
        Text("hint", "Transferring the funds", active: false);
        Wire(c);
    }

    static void PinChange()
    {
        var c = Obj("controller").AddComponent<pinChangerController_t>();
        TwoFields(c.EnterPin, c.clear, c.Cancel, c.Enter, c.nextScene, 0.48f, -0.25f);
        Text("hint", "The two PINs do not match", active: false);
        Wire(c);
        // RateUs is added after Wire, so the controller's fields never hold it; the prompt and its
        // two buttons hang under it and start hidden.
        var rate = Obj("RateUs").AddComponent<RateUs>();
        var prompt = Text("prompt", "Do you like the game? Rate it!", rate.gameObject, active: false);
        Button("Rated", rate.Rated, prompt);
        Button("Later", rate.Later, prompt);
    }

    static void FastCash()
    {
        var c = Obj("controller").AddComponent<fastCashController_t>();
        Obj("padButton");
        // A foreach variable is new on each pass, so each button passes its own amount string;
        // padButton stays an empty object, with these buttons at the root.
        foreach (var amount in new[] { "100", "50", "20", "10" }) Button(amount, () => c.EnterPin(amount));
        Button("clear", c.clear);
        Button("Cancel", c.Cancel);
        Button("nextScene", c.nextScene, active: false);
        Text("pinTxt");
        Obj("hint", active: false);
        var prefabs = Obj("prefabs", active: false);
        foreach (var note in new[] { "oneHundred", "fifty", "twenty", "ten" }) Sprite(note, 0, 0, prefabs);
        Obj("textLid", active: false);
        Obj("textLid1");
        Obj("slip", active: false);
        Wire(c);
        var canvas = Obj("Canvas");
        var promo = canvas.AddComponent<ShowImage>();
        var image = Obj("imageToDisplay", canvas, -11112.95f, -1.66f);
        image.AddComponent<Image>();
        Button("crossbutton", promo.crossbutton, image);
        Button("adLinkbutton", promo.adLinkbutton, image);
        Obj("blackTexture", canvas).AddComponent<Image>().color = new Color(0, 0, 0, 0);
        // Wire is called a second time for the promo script, after the canvas and its children
        // exist.
        Wire(promo);
    }

    static void Statement()
    {
        var c = Obj("controller").AddComponent<miniControllerr_t>();
        Button("nextScene", c.nextScene, active: false);
        // balanceTxt is an empty Text inside the hidden slip.
        Text("balanceTxt", "", Obj("slip", active: false));
        Text("info", "Processing, please wait", active: false);
        Wire(c);
    }

    static void VendingMenu()
    {
        var c = Obj("controller").AddComponent<vendingMenuController_t>();
        c.vendingButtons = new[] { "Chocolate", "CupCake", "Food" }
            .Select(scene => Button(scene, () => c.SelectOptioin(Array.IndexOf(Host.BuildList, scene)), interactable: false).gameObject).ToArray();
        Button("Homescene", c.Homescene);
        Button("Rateus", c.Rateus);
    }

    static void Vending()
    {
        var c = Obj("controller").AddComponent<vendingController_t>();
        // Row from the letter, column from the digit: x = column - 1.5 and y = 2 - row, so A1 is
        // at (-1.5, 2) and C3 at (0.5, 0).
        c.items = "ABC".SelectMany((letter, row) => "123".Select((number, column) => Sprite($"{letter}{number}", column - 1.5f, 2 - row))).ToArray();
        // Each button is made with no click and then given one, so Press receives that button
        // itself; the digit buttons below work the same way.
        c.charButtons = "ABC".Select(letter => { var b = Button(letter.ToString(), null); b.onClick = () => c.Press(b); return b.gameObject; }).ToArray();
        c.intButtons = "123".Select(number => { var b = Button(number.ToString(), null); b.onClick = () => c.PressInt(b); return b.gameObject; }).ToArray();
        Button("Coin", c.Coin);
        var ok = Button("Ok", c.Ok);
        Sprite("coin", 0, 0, Obj("prefabs", active: false));
        var hider = Obj("hider");
        // hider starts shown, so every letter, digit and Ok click is refused until a script hides
        // it.
        foreach (var button in c.charButtons.Concat(c.intButtons).Append(ok.gameObject)) panelInFront[button] = hider;
        Text("moneyTxt", "0");
        Obj("screenFader", active: false);
        Sprite("glow", 7.53f, 0.4893466f);
        Button("Rate", c.Rate, Obj("FinalButtons", active: false));
        Button("nextScene", c.nextScene, active: false);
        Button("mainMenu", c.mainMenu);
        Button("Restart", c.Restart);
        // Wire runs last, so every object of the scene can go into a field.
        Wire(c);
    }
}
