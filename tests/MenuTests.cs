using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuStartRestoresTimeClearsUiAndAppliesSavedSettings()
    {
        PlayerPrefs.SetInt("Qualiity", 3);
        PlayerPrefs.SetInt("cash", 250);
        PlayerPrefs.SetInt("audio", 1);
        Time.timeScale = 0;
        Scenes.Start();
        var shown = new GameObject("LeftoverUI") { tag = "UI" };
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
}
