/*
 * Types a sequence of dialogue strings into a UI Text one character per frame, and shows the next
 * button again when each string finishes. DialougeIndex steps through entries 1 to 3, and a
 * further press hides and later destroys the canvas and this object; SkipBtn does the same at any
 * time. In build index 21, Awake removes the UI(Clone) object, and the fourth entry loads scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DialougeSystem : MonoBehaviour
{

   [TextArea(3,10)]
   public string[] dialouges;

   public Text dialougeText;
   public Text btnText;
   public int indexOfDialouge;
   public GameObject nextBtn;
   public GameObject skipBtn;
   public GameObject CanvasToDestroy;
    private void Awake()
   {
     if(SceneManager.GetActiveScene().buildIndex == 21)
     {  
         Destroy(GameObject.Find("UI(Clone)"));  
     }

   }

    void Start()
    {
        indexOfDialouge = 0;
        StartCoroutine(DialougesWriter(dialouges[0]));
    }

    public void DialougeIndex()
    {
       
        indexOfDialouge++;
        // The button stays hidden until the typing coroutine finishes, so no second writer starts
        // while one is still typing.
        nextBtn.SetActive(false);
            
        if(indexOfDialouge == 1)
        {
         
            StartCoroutine(DialougesWriter(dialouges[1]));
        }
        
        else if(indexOfDialouge == 2)
        {

            StartCoroutine(DialougesWriter(dialouges[2]));
        }
        
        else if(indexOfDialouge == 3)
       {
            
            StartCoroutine(DialougesWriter(dialouges[3]));

            if(SceneManager.GetActiveScene().buildIndex == 21)
            {
                btnText.text = "Home";
                SceneManager.LoadScene(0);
            }
            else
            {
                btnText.text = "Fight";
            }

        }
        else
        {
            nextBtn.SetActive(false);
            CanvasToDestroy.SetActive(false);
            // The canvas vanishes at once but is destroyed after 2 seconds, and this object after
            // 3.
            Destroy(CanvasToDestroy,2f);
            Destroy(this.gameObject, 3f);
        }
   }

 IEnumerator DialougesWriter(string dialouge)
 {
     dialougeText.text = string.Empty; 

     foreach(char letter in dialouge)
     {
         dialougeText.text += letter;
         yield return null;
     }

     if(!nextBtn.activeInHierarchy)
     {
         nextBtn.SetActive(true);
     }
 }

 public void SkipBtn()
 {
     nextBtn.SetActive(false);
     skipBtn.SetActive(false);
     CanvasToDestroy.SetActive(false);
     Destroy(CanvasToDestroy,2f);
     Destroy(this.gameObject, 3f);
 }
   
}
