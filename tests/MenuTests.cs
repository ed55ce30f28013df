/*
 * Drives the menu scene through MenuManager, PromotionalAds and SettingsOptions: start-up, panel
 * toggles, scene loading, store links, the banner rotation and saved settings. Saved values are
 * put into PlayerPrefs before Scenes.Start. Engine.Frame or Engine.Wait has to run before
 * asserting anything that Start or a timed update sets.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuStartRestoresTimeClearsUiAndAppliesSavedSettings()
    {
        // The key is spelled "Qualiity" here and in the settings tests, and those tests read it
        // back under that same spelling.
        PlayerPrefs.SetInt("Qualiity", 3);
        PlayerPrefs.SetInt("cash", 250);
        PlayerPrefs.SetInt("audio", 1);
        Time.timeScale = 0;
        Scenes.Start();
        new GameObject("LeftoverUI") { tag = "UI" };
        // An inactive object tagged UI must survive the clean-up, while the active LeftoverUI must
        // be gone after the frame.
        var hidden = new GameObject("HiddenUI") { tag = "UI" };
        hidden.SetActive(false);
        Engine.Frame();

        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("LeftoverUI"));
        hidden.SetActive(true);
        Assert.Same(hidden, GameObject.FindGameObjectWithTag("UI"));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal("250", Find<MenuManager>().cashText.text);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void MenuStartWithNothingSavedUsesQualityOneAndMutes()
    {
        Scenes.Start();
        Engine.Frame();

        // With nothing saved, quality falls back to 1, cash shows "0" and volume is 0.
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.Equal("0", Find<MenuManager>().cashText.text);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void PanelButtonsToggleAndClosingThePurchasePanelHidesNoMoneyTag()
    {
        Scenes.Start();
        var mM = Find<MenuManager>();
        mM.StoreM();
        Assert.True(mM.storePanel.activeInHierarchy);
        mM.StoreM();
        Assert.False(mM.storePanel.activeInHierarchy);
        mM.Settings();
        Assert.True(mM.settingsPanel.activeInHierarchy);
        mM.Settings();
        Assert.False(mM.settingsPanel.activeInHierarchy);

        // Opening the purchase panel leaves the tag as it is; only closing the panel hides it.
        mM.noMoneyTag.SetActive(true);
        mM.InApp();
        Assert.True(mM.InAppPanel.activeInHierarchy);
        Assert.True(mM.noMoneyTag.activeInHierarchy);
        mM.InApp();
        Assert.False(mM.InAppPanel.activeInHierarchy);
        Assert.False(mM.noMoneyTag.activeInHierarchy);
    }

    [Fact]
    public void FightFillsTheLoadingBarThenActivatesTheScene()
    {
        Scenes.Start();
        var mM = Find<MenuManager>();
        mM.Fight(2);
        Assert.True(mM.loadingScreen.activeInHierarchy);
        // Halfway through the 0.1 seconds of waiting, the bar is expected at 0.5. After the
        // remaining 0.04 seconds, scene 2 must be active with its Player present.
        Engine.Wait(0.06);
        Assert.Equal(0.5f, mM.loadingBar.fillAmount, 3);
        Engine.Wait(0.04);

        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
    }

    [Fact]
    public void ExitQuitsAndStoreButtonsOpenTheirPages()
    {
        Scenes.Start();
        bool quit = false;
        Application.quitting += () => quit = true;
        Find<MenuManager>().Exit();
        Assert.True(quit);

        Find<MenuManager>().RateUs();
        for (int i = 0; i <= 5; i++) Find<PromotionalAds>().Ads(i);
        var opened = Regex.Matches(printed.ToString(), @"OpenURL (market://details\?id=\S+)").Select(m => m.Groups[1].Value);
        Assert.Equal(5, opened.Distinct().Count());
    }

    [Fact]
    public void BannersShowFourTicksEachThenABlankTick()
    {
        Scenes.Start();
        var ads = Find<PromotionalAds>().ads;
        int Shown() => Array.FindIndex(ads, a => a.activeInHierarchy);
        Engine.Frame();
        Assert.Equal(0, Shown());
        // Tick k falls k - 1 seconds after Start; each check is half a second after a tick.
        Engine.Wait(4.5);
        Assert.Equal(1, Shown());
        Engine.Wait(4);
        Assert.Equal(2, Shown());
        Engine.Wait(4);
        Assert.Equal(3, Shown());
        Engine.Wait(4);
        Assert.Equal(-1, Shown());
        Engine.Wait(1);
        Assert.Equal(0, Shown());
    }

    [Fact]
    public void BannersStayWithANegativeStartOrStoppedTime()
    {
        Scenes.Start();
        // A negative start time must keep every banner hidden.
        Find<PromotionalAds>().timeInSec = -1;
        Engine.Wait(2);
        Assert.All(Find<PromotionalAds>().ads, a => Assert.False(a.activeInHierarchy));

        SceneManager.LoadScene(0);
        Engine.Wait(0.04);
        // With time stopped, ten seconds of waiting must not move the rotation past banner 0.
        Time.timeScale = 0;
        Engine.Wait(10);
        Assert.True(Find<PromotionalAds>().ads[0].activeInHierarchy);
    }

    [Fact]
    public void SettingsShowSavedChoicesAndSaveNewOnes()
    {
        PlayerPrefs.SetInt("Qualiity", 5);
        PlayerPrefs.SetInt("audio", 1);
        Scenes.Start();
        Engine.Frame();
        var options = Find<SettingsOptions>();
        // A saved level of 5 shows as entry 3, and picking entry 1 saves level 2, so entries and
        // levels do not match one to one.
        Assert.Equal(3, options.graphicsOptionsDropDown.value);
        Assert.True(options._on.isOn);

        options.graphicsOptionsDropDown.value = 1;
        options.Settings();
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(2, PlayerPrefs.GetInt("Qualiity"));
        options._on.isOn = false;
        options.AudioListnerOn();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("audio"));
    }

    [Fact]
    public void SettingsIgnoreOtherEntriesAndTurnSoundOn()
    {
        PlayerPrefs.SetInt("Qualiity", 2);
        Scenes.Start();
        Engine.Frame();
        var options = Find<SettingsOptions>();
        Assert.Equal(1, options.graphicsOptionsDropDown.value);
        // Entry 4 is expected to leave both the level and the saved value at 2.
        options.graphicsOptionsDropDown.value = 4;
        options.Settings();
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(2, PlayerPrefs.GetInt("Qualiity"));

        options._on.isOn = true;
        options.AudioListnerOn();
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("audio"));
    }
}
