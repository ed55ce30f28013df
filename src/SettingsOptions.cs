/*
 * Backs the settings panel. Start shows the saved quality and audio choices in the dropdown and
 * toggle, and the UI callbacks apply a new choice and save it. The dropdown's four entries stand
 * for quality levels 1, 2, 3 and 5, stored under the Qualiity key, and audio is stored under the
 * audio key as 1 or 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class SettingsOptions : MonoBehaviour
{
    public Dropdown graphicsOptionsDropDown;
    public int qLevel;
    public Toggle _on;

    private void Start()
    {
        // Maps saved levels 1, 2, 3 and 5 back to dropdown positions 0 to 3. A missing key reads 0
        // and stays 0, and any other saved level passes through unchanged.
        qLevel = PlayerPrefs.GetInt("Qualiity");
        if (qLevel == 1)
        {
            qLevel = 0;
        }
        else if (qLevel == 2)
        {
            qLevel = 1;
        }
        else if (qLevel == 3)
        {
            qLevel = 2;
        }
        else if (qLevel == 5)
        {
            qLevel = 3;
        }
        graphicsOptionsDropDown.value = qLevel;
        if (PlayerPrefs.GetInt("audio") == 1)
        {
            _on.isOn = true;
            AudioListener.volume = 1;
        }
        else
        {
            _on.isOn = false;
            AudioListener.volume = 0;
        }
    }

    public void Settings()
    {
        GraphicsOptions();
    }
    public void GraphicsOptions()
    {
        // Positions outside 0 to 3 change nothing and only log a message.
        switch (graphicsOptionsDropDown.value)
        {
            case 0:
               QualitySettings.SetQualityLevel(1);
                PlayerPrefs.SetInt("Qualiity", 1);
                break;
            case 1:
               QualitySettings.SetQualityLevel(2);
                PlayerPrefs.SetInt("Qualiity", 2);
                break;
            case 2:
                QualitySettings.SetQualityLevel(3);
                PlayerPrefs.SetInt("Qualiity", 3);
                break;
            case 3:
               QualitySettings.SetQualityLevel(5);
                PlayerPrefs.SetInt("Qualiity", 5);
                break;
            default:
                print("Select any Setting");
                break;
        }
    }
    public void AudioListnerOn()
    {
        // Volume and the saved key always change together, so MenuManager.Cash and Start restore
        // the same state next time.
        if(_on.isOn)
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("audio", 1);
        }
        else
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("audio", 0);
        }
    }
}
