/*
 * Builds each scene in code from SceneManager's sceneLoaded, setting every field a script reads
 * before the load ends, and renders what is shown as text for the host. Start makes the five
 * shared PlayerData assets, hooks Build to sceneLoaded and runs one frame, at whose end scene 0 is
 * built; later loads go through the same hook. Build picks the menu for 0, the character screen
 * for 1 and the same level layout for any other index. Screen reads only active objects, so a
 * hidden panel's values appear only once it is shown.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part: each scene built in code as its load would build it, with the fields that
/// the inspector would set, and what the screen shows.
/// </summary>
public static class Scenes
{
    /// <summary>The five fighters' assets, kept across scenes. players[0] is fighter 1.</summary>
    public static PlayerData[] players;

    /// <summary>A new run: new assets, then scene 0 loads in the first frame.</summary>
    public static void Start()
    {
        // Fresh assets with fixed starting stats; StoreSO, the store and every level's GameData
        // hold these same five objects, so a change in one scene shows in the next.
        players = new PlayerData[5];
        for (int i = 0; i < 5; i++)
        {
            players[i] = ScriptableObject.CreateInstance<PlayerData>();
            players[i].Health = 100;
            players[i].Speed = 1;
            players[i].healthcost = 100;
            players[i].speedcost = 50;
        }
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.buildIndex);
        // LoadScene only queues the index, so scene 0 is built and awake when the frame ends, but
        // no script's Start has run yet.
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    static void Build(int index)
    {
        if (index == 0) Menu();
        else if (index == 1) Characters();
        else Level(index);
    }

    /// <summary>
    /// Objects made during a load are not live, so SetActive(false) only clears activeSelf; their
    /// scripts get Awake when the object is first shown, while active ones wake as the load ends.
    /// </summary>
    static GameObject Obj(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    static void Menu()
    {
        var menu = Obj("Menu");
        var mM = menu.AddComponent<MenuManager>();
        mM.cashText = menu.AddComponent<Text>();
        mM.InAppPanel = Obj("InAppPanel", false);
        mM.noMoneyTag = Obj("NoMoneyTag", false);
        mM.storePanel = Obj("StorePanel", false);
        mM.settingsPanel = Obj("SettingsPanel", false);
        mM.loadingScreen = Obj("LoadingScreen", false);
        // The loading bar is the only Filled image, which is how Screen tells it apart; it sits on
        // the hidden loading screen, so it is reported only while that screen shows.
        mM.loadingBar = mM.loadingScreen.AddComponent<Image>();
        mM.loadingBar.type = Image.Type.Filled;

        var settings = mM.settings = menu.AddComponent<SettingsOptions>();
        settings.graphicsOptionsDropDown = mM.settingsPanel.AddComponent<Dropdown>();
        settings._on = mM.settingsPanel.AddComponent<Toggle>();
        menu.AddComponent<StoreSO>().players = players;

        var store = mM.storePanel.AddComponent<PlayerCostomization>();
        store.mM = mM;
        store.healthSlider = mM.storePanel.AddComponent<Slider>();
        // Slider values are clamped to 0..200 for health and 0..3 for speed, since minValue stays
        // 0.
        store.healthSlider.maxValue = 200;
        store.speedSlider = mM.storePanel.AddComponent<Slider>();
        store.speedSlider.maxValue = 3;
        store.healthText = mM.storePanel.AddComponent<Text>();
        store.speedText = mM.storePanel.AddComponent<Text>();
        store.healthCostText = mM.storePanel.AddComponent<Text>();
        store.speedCostText = mM.storePanel.AddComponent<Text>();
        store.player1 = players[0];
        store.player2 = players[1];
        store.player3 = players[2];
        store.player4 = players[3];
        store.player5 = players[4];

        var ads = Obj("PromotionalAds").AddComponent<PromotionalAds>();
        ads.ads = Enumerable.Range(1, 4).Select(i => Obj("Banner" + i, false)).ToArray();

        // A button 200 by 100 centred on (100, 100); the left half of its texture is opaque.
        var button = Obj("MaskedButton");
        var texture = new Texture2D(50, 25);
        // Only columns 0 to 24 are set; the other pixels keep the default colour, whose alpha is
        // 0, so the right half is transparent.
        for (int x = 0; x < 25; x++)
            for (int y = 0; y < 25; y++) texture.SetPixel(x, y, new Color(1, 1, 1, 1));
        button.AddComponent<Image>().sprite = new Sprite { texture = texture, textureRect = new Rect(0, 0, 50, 25) };
        button.AddComponent<RaycastMask>();
        // The cast needs an added component that declares RequireComponent(typeof(RectTransform)),
        // since only then does AddComponent swap the transform. With position (100, 100) and this
        // rect, the button spans screen x 0 to 200 and y 50 to 150.
        var rect = (RectTransform)button.transform;
        rect.position = new Vector3(100, 100, 0);
        rect.rect = new Rect(-100, -50, 200, 100);
    }

    static void Characters()
    {
        var unlocking = Obj("CharacterScreen").AddComponent<CharacterUnlocking>();
        unlocking.characters = Enumerable.Range(1, 5).Select(i => Obj("Hero" + i)).ToArray();
        unlocking.locks = Enumerable.Range(1, 5).Select(i => Obj("Lock" + i)).ToArray();
        unlocking.charMenu = Obj("CharMenu", false);
    }

    static void Level(int index)
    {
        var hero = Obj("Hero");
        hero.tag = "Player";
        // A missing CurrentPlayer reads as 0 and means fighter 1; any other value, even one
        // outside 1..5, is passed on unchanged.
        int current = PlayerPrefs.GetInt("CurrentPlayer");
        hero.AddComponent<PlayerMovement>().PlayerIndex = current == 0 ? 1 : current;
        hero.AddComponent<HealthSystem>();

        var data = Obj("GameData").AddComponent<GameData>();
        data.player1 = players[0];
        data.player2 = players[1];
        data.player3 = players[2];
        data.player4 = players[3];
        data.player5 = players[4];

        Obj("Coin").AddComponent<CoinScript>();
        Obj("Rotor").AddComponent<ConnectingRotation>().value = 3;
        // Only scene 21 gets this tagged object; LevelTests expects it gone once that scene has
        // started.
        if (index == 21) Obj("UI(Clone)").tag = "UI";

        var canvas = Obj("DialogueCanvas");
        var dialogue = Obj("Dialogue").AddComponent<DialougeSystem>();
        dialogue.dialouges = new[] { "So you came.", "Many came before you.", "None of them left.", "Show me what you have!" };
        dialogue.CanvasToDestroy = canvas;
        dialogue.dialougeText = canvas.AddComponent<Text>();
        // The Next button starts hidden and the skip button shown; the canvas holds the text, so
        // once the canvas is destroyed Screen drops the dialogue line.
        dialogue.nextBtn = Obj("NextButton", false);
        dialogue.btnText = dialogue.nextBtn.AddComponent<Text>();
        dialogue.btnText.text = "Next";
        dialogue.skipBtn = Obj("SkipButton");
    }

    /// <summary>The active scene, the objects shown and the values on them.</summary>
    public static string Screen()
    {
        // FindObjectsOfType<GameObject> returns only active objects, in the order they were made,
        // so hidden panels are absent from this list.
        var lines = new List<string> { "scene " + SceneManager.GetActiveScene().buildIndex + ": " + string.Join(", ", Object.FindObjectsOfType<GameObject>().Select(g => g.name)) };
        foreach (var c in Object.FindObjectsOfType<MonoBehaviour>())
            switch (c)
            {
                case MenuManager m:
                    lines.Add($"  cash {m.cashText.text}, volume {AudioListener.volume}, quality {QualitySettings.GetQualityLevel()}");
                    break;
                case Image i when i.type == Image.Type.Filled:
                    lines.Add($"  loading {i.fillAmount:0.00}");
                    break;
                case SettingsOptions o when o._on.gameObject.activeInHierarchy:
                    lines.Add($"  graphics entry {o.graphicsOptionsDropDown.value}, sound {(o._on.isOn ? "on" : "off")}");
                    break;
                case PlayerCostomization p:
                    lines.Add($"  fighter {p.playerIndex}: health {p.healthText.text} (slider {p.healthSlider.value}, price {p.healthCostText.text}), " +
                        $"speed {p.speedText.text} (slider {p.speedSlider.value}, price {p.speedCostText.text})");
                    break;
                case PlayerMovement pm:
                    lines.Add($"  fighter {pm.PlayerIndex}: walkSpeed {pm.walkSpeed}, hp {pm.GetComponent<HealthSystem>().CurrentHp}/{pm.GetComponent<HealthSystem>().MaxHp}");
                    break;
                case ConnectingRotation r:
                    lines.Add($"  rotation {r.transform.eulerAngles.z}");
                    break;
                case DialougeSystem d when d.CanvasToDestroy.activeInHierarchy:
                    lines.Add($"  \"{d.dialougeText.text}\"" + (d.nextBtn.activeInHierarchy ? $" [{d.btnText.text}]" : ""));
                    break;
            }
        return string.Join("\n", lines);
    }
}
