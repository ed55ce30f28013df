/*
 * Drives the main menu. On start it resets the time scale, removes objects tagged UI, applies the
 * saved quality level, and refreshes the cash label and audio volume through Cash. Buttons toggle
 * the store, settings and in-app panels, quit, open a store page, or start a level load that fills
 * loadingBar as the scene loads. Cash is public so PlayerCostomization can call it after spending
 * coins to redraw the balance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class MenuManager : MonoBehaviour
{
    [Header("Panels")]
    public GameObject InAppPanel;
    public GameObject storePanel;
    public GameObject settingsPanel;
    public GameObject loadingScreen;
    public GameObject noMoneyTag;
    public Image loadingBar;

    [Header("Scripts")]
    public SettingsOptions settings;

    [Header("Cash")]
    public int cash;
    public Text cashText;

    private void Start()
    {
        // Resets the time scale to 1 so the menu runs at normal speed whatever value it held
        // before.
        Time.timeScale = 1;
        var uiItems = GameObject.FindGameObjectsWithTag("UI");
        foreach (var item in uiItems)
        {
            Destroy(item);
        }

        // Falls back to quality level 1 when no Qualiity value is saved; SettingsOptions only ever
        // writes 1, 2, 3 or 5 under this key.
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Qualiity", 1));
        Cash();
    }

    private void Update()
    {

    }

    public void Fight(int index)
    {
        StartCoroutine(AsyncLoadLevel(index));
    }

    public void StoreM()
    {
        // activeInHierarchy is false when a parent is inactive, so in that case a press calls
        // SetActive(true) even if the panel itself is already active.
        if (storePanel.activeInHierarchy == false)
        {
            storePanel.SetActive(true);
        }
        else
        {
            storePanel.SetActive(false);
        }
    }

    public void Settings()
    {
        if (settingsPanel.activeInHierarchy == false)
        {
            settingsPanel.SetActive(true);
        }
        else
        {
            settingsPanel.SetActive(false);
        }
    }

    public void InApp()
    {
        if (InAppPanel.activeInHierarchy == false)
        {
            InAppPanel.SetActive(true);
        }
        else
        {
            InAppPanel.SetActive(false);
            // Closing the in-app panel also hides noMoneyTag, so the tag is not still showing when
            // the panel is opened again.
            noMoneyTag.SetActive(false);
        }
    }

    public void Exit()
    {
        Application.Quit();
    }

    IEnumerator AsyncLoadLevel(int index)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(index);
        loadingScreen.SetActive(true);
        while (!operation.isDone)
        {
            // LoadSceneAsync reports at most 0.9 until the scene activates, so dividing by 0.9
            // lets the bar reach full: a progress of 0.45 gives a fill of 0.5.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            loadingBar.fillAmount = progress;
            yield return null;
        }
    }
    public void Cash()
    {
        // Shows the saved cash balance, not the cash field; with no saved value GetInt returns 0.
        // A missing audio key also reads 0, so sound stays muted until the setting is switched on.
        cashText.text = PlayerPrefs.GetInt("cash").ToString();
        if (PlayerPrefs.GetInt("audio") == 1)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }
    public void RateUs()
    {
        Application.OpenURL("market://details?id=com.obredex.kungFubossultimatefight");
    }
}
