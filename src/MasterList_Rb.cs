/*
 * Runs one recipe slot's cooking timer. While cTimeRun is set, Update advances cTime from 0 toward
 * 1 and shows it as the overlay's fill. The timer pauses while the line's cookingDone is set or
 * GameStart is false. On reaching 1 it raises cookingDone and cookingDoneSignal for PanelLineNum,
 * records RecipeNum in cookingRecipe, and stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class MasterList_Rb : MonoBehaviour
{

    public GameObject cTimeImage;

    public int PanelLineNum;
    public int RecipeNum;

    private Image cTimeImageCom;
    public bool cTimeRun;
    public float cTime;

    public float cTimeSpeed;


    // Start is called before the first frame update
    void Start()
    {
        // The Image is cached for Update and OnDisable; Start also clears this line's flags.
        cTimeImageCom = cTimeImage.GetComponent<Image>();
        cTimeRun = false;
        cTime = 0;
        Singleton.Instance.cookingDone[PanelLineNum] = false;
        Singleton.Instance.cookingDoneSignal[PanelLineNum] = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (cTimeRun == true)
        {
            // A finished dish not yet taken holds the timer; cookingDone is cleared when a guest
            // takes it.
            if (Singleton.Instance.cookingDone[PanelLineNum] == false)
            {
                if (Singleton.Instance.GameStart == true)
                {
                    // Fill is set before the step, so the bar shows last frame's value until the
                    // finish branch sets it to 1.
                    cTimeImageCom.fillAmount = cTime;

                    // Each second adds cTimeSpeed × 0.5. Example: speed 2 finishes in 1 second,
                    // speed 4 in 0.5 seconds.
                    cTime += Time.deltaTime * cTimeSpeed * 0.5f;
                    if (cTime >= 1)
                    {
                        cTimeImageCom.fillAmount = 1;
                        Singleton.Instance.cookingDone[PanelLineNum] = true;
                        Singleton.Instance.cookingDoneSignal[PanelLineNum] = true;
                        Singleton.Instance.cookingRecipe[PanelLineNum] = RecipeNum;
                        cTimeImage.SetActive(false);
                        cTime = 0;
                        cTimeRun = false;

                    }
                }
            }
        }
    }


    /// <summary>
    /// Call after changing the button's sprite; the overlay copies it, is hidden and reset to full.
    /// </summary>
    public void cTimeImageChange()
    {
        cTimeImage.SetActive(false);
        cTimeImage.GetComponent<Image>().sprite = this.GetComponent<Image>().sprite;
        cTimeImage.GetComponent<Image>().fillAmount = 1;
    }

    // Init
    private void OnDisable()
    {
        // Disabling frees the line by clearing both flags and stopping the timer.
        cTimeImageCom.fillAmount = 0;
        Singleton.Instance.cookingDone[PanelLineNum] = false;
        Singleton.Instance.cookingDoneSignal[PanelLineNum] = false;
        Singleton.Instance.cookingRecipe[PanelLineNum] = RecipeNum;
        cTimeImage.SetActive(false);
        cTime = 0;
        cTimeRun = false;
    }


}
