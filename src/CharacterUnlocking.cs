/*
 * Hides lock overlays for unlocked characters from saved PlayerPrefs values, then shows the
 * character menu; Back loads a scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterUnlocking : MonoBehaviour
{

    public GameObject[] characters;
    public GameObject[] locks;
    public GameObject charMenu;


    private void Awake()
    {
        // A character is unlocked only if its saved value equals its own number: player3 holding 3
        // hides locks[2]; a missing key reads as 0 and keeps the lock.
        if (PlayerPrefs.GetInt("player2") == 2)
        {
            locks[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("player3") == 3)
        {
            locks[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("player4") == 4)
        {
            locks[3].SetActive(false);
        }
         if (PlayerPrefs.GetInt("player5") == 5)
        {
            locks[4].SetActive(false);
        }
    }

      
       // Start is called before the first frame update
    void Start()
    {
        StopAllCoroutines();
        charMenu.SetActive(true);

    }

    public void Back(int index)
    {
        SceneManager.LoadScene(index);
    }

}
