/*
 * Runs one line's row of six recipe slot buttons for the chef assigned to that line. SetMaster
 * looks the chef up through Singleton's linCat[PanelLineNum]; it opens the first Inven +
 * invenPlusDex slots and blocks the rest. Clicking an unlearned slot stores it in LearnButtonNum
 * and opens the recipe panel, and Update applies the bought recipe once Singleton.LearnRecipeDone
 * is raised. Clicking a learned slot starts that button's MasterList_Rb timer and locks the other
 * learned slots. They stay locked until the button raises cookingDoneSignal for this line, which
 * Update consumes. upMasterInven and upMasterSpeed grow per-line bonuses that OnDisable clears.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MasterList_Panel : MonoBehaviour
{


    /// <summary>
    /// Used both to open the recipe panel and to test whether it is still open.
    /// </summary>
    public BottomArea BottomAreaCon;
    /// <summary>
    /// Index into Singleton's per-line arrays (linCat, cookingDone, cookingDoneSignal); Start
    /// copies it into every slot's MasterList_Rb so their timers write to this line.
    /// </summary>
    public int PanelLineNum;

    /// <summary>
    /// Six slots; RecipeLearnCheck uses the same indices, so both arrays must keep the same length.
    /// </summary>
    public Button[] RecipeButton = new Button[6];
    //--------------------------
    public bool[] RecipeLearnCheck = new bool[6];
    /// <summary>
    /// Indices of slots holding a learned recipe, in learn order; used to lock and unlock them
    /// around a cook and emptied by SetMaster.
    /// </summary>
    List<int> learnRecipeButton = new List<int>();
    //--------------------------

    public GameObject topMasterBody;
    public GameObject TopMasterHead;
    public Image mPotrait;
    public GameObject workingCircle;
    public Text text_name;
    public Text speedTxt;

    //------------------------------

    private int LearnButtonNum;

    /// <summary>
    /// Set by SetMaster from the entry at linCat[PanelLineNum]; SetTopMaster and the upgrade
    /// methods read them afterwards.
    /// </summary>
    private inDex_Master MaId;
    private masterValue MaValue;
    private lang_ko MaLang;

    /// <summary>
    /// Bonus counts on top of the chef's base values; invenPlusDex is raised by upMasterInven,
    /// speedPlusDex by upMasterSpeed, both zeroed in OnDisable.
    /// </summary>
    private int invenValue;
    private int invenPlusDex;


    private int speedValue;
    private int speedPlusDex;

    public SO_mFsprite so_mFsprite;
    public SO_mBsprite so_mBsprite;
    public SO_bodyAni so_bAni;
    public SO_bSushiImage so_bSimage;

    /// <summary>
    /// True from a cook start until Update consumes the line's done signal.
    /// </summary>
    private bool masterWorking;


    // Start is called before the first frame update
    void Start()
    {
        // -1 means no slot is waiting for a recipe purchase.
        LearnButtonNum = -1;
        invenPlusDex = 0;
        speedPlusDex = 0;

        makeSushiSound = this.GetComponent<AudioSource>();

        for (int i = 0; i < RecipeLearnCheck.Length; i++)
        {
            RecipeLearnCheck[i] = false;
            // Without the line number a button's timer would write into another line's Singleton
            // entries.
            RecipeButton[i].GetComponent<MasterList_Rb>().PanelLineNum = PanelLineNum;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Only the panel whose LearnButtonNum is set applies and clears the shared flag; other
        // panels leave it untouched.
        if (Singleton.Instance.LearnRecipeDone == true)
        {
            if (LearnButtonNum != -1)
            {
                RecipeLearnCheck[LearnButtonNum] = true;
                // The sprite is set before cTimeImageChange because that call copies the button's
                // current sprite into the timer overlay.
                RecipeButton[LearnButtonNum].GetComponent<Image>().sprite = NewRecipe(Singleton.Instance.LearnDo_RecipeListNum);
                RecipeButton[LearnButtonNum].GetComponent<MasterList_Rb>().cTimeImageChange();
                // RecipeNum is what the timer later stores in Singleton.cookingRecipe for this
                // line.
                RecipeButton[LearnButtonNum].GetComponent<MasterList_Rb>().RecipeNum = Singleton.Instance.LearnDo_RecipeListNum;
                learnRecipeButton.Add(LearnButtonNum);
                LearnButtonNum = -1;
                Singleton.Instance.LearnRecipeDone = false;
            }
        }
        else if (!BottomAreaCon.recipePanel.activeSelf)
        {
            // The recipe panel closed without a buy, so no slot waits; a later buy on another
            // line must not land here.
            LearnButtonNum = -1;
        }

        if(masterWorking == true)
        {
            // cookingDoneSignal is raised by the button when its timer fills; clearing it here
            // makes the unlock run once per cook.
            if (Singleton.Instance.cookingDoneSignal[PanelLineNum] == true)
            {
                for(int i = 0; i < learnRecipeButton.Count;i++)
                {
                    RecipeButton[learnRecipeButton[i]].interactable = true;
                }
                masterWorking = false;
                Singleton.Instance.cookingDoneSignal[PanelLineNum] = false;
                makeSushiBgm();
            }
        }

        



    }

    /// <summary>
    /// Clearing both bonuses means the next SetMaster starts from the chef's base values again; the
    /// chef figure is hidden and its head sprite dropped.
    /// </summary>
    private void OnDisable()
    {
        if (workingCircle.activeSelf == true )
        {
            workingCircle.SetActive(false);
        }
        speedValue = 0;
        invenValue = 0;
        invenPlusDex = 0;
        speedPlusDex = 0;
        topMasterBody.SetActive(false);
        TopMasterHead.GetComponent<SpriteRenderer>().sprite = null;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the first blocked slot at index base + bonus, then raises the bonus. Example: Inven 3
    /// and invenPlusDex 0 open slot 3, and the bonus becomes 1. The caller must keep that index
    /// below 6.
    /// </summary>
    public void upMasterInven()
    {
        RecipeButton[MaValue.Inven + invenPlusDex].GetComponent<Image>().sprite = so_bSimage.bPlus;
        RecipeButton[MaValue.Inven + invenPlusDex].GetComponent<MasterList_Rb>().cTimeImageChange();
        RecipeButton[MaValue.Inven + invenPlusDex].interactable = true;

        RecipeButton[MaValue.Inven + invenPlusDex].GetComponent<MasterList_Rb>().cTimeRun = false;
        RecipeButton[MaValue.Inven + invenPlusDex].GetComponent<MasterList_Rb>().cTime = 0;
        RecipeButton[MaValue.Inven + invenPlusDex].GetComponent<MasterList_Rb>().cTimeSpeed = MaValue.speed + speedPlusDex;
        RecipeLearnCheck[MaValue.Inven + invenPlusDex] = false;

        invenPlusDex++;
    }
    /// <summary>
    /// Raises the bonus first, then applies the new speed to every open slot, including one that is
    /// mid-cook. Example: base speed 2 with bonus 1 gives 3.
    /// </summary>
    public void upMasterSpeed()
    {
        speedPlusDex++;
        for(int i = 0; i < MaValue.Inven + invenPlusDex; i++)
        {
            RecipeButton[i].GetComponent<MasterList_Rb>().cTimeSpeed = MaValue.speed + speedPlusDex;
        }
        speedTxt.text = (MaValue.speed + speedPlusDex).ToString();
    }

    /// <summary>
    /// Must run before SetTopMaster, which reads MaId from here. All three lookups use
    /// linCat[PanelLineNum], so linCat needs an entry for this line.
    /// </summary>
    public void SetMaster()
    {
  
        MaId = Singleton.Instance.List_MaIdList.masterIndex[Singleton.Instance.linCat[PanelLineNum]];
        MaValue = Singleton.Instance.List_MaValue.masterValue[Singleton.Instance.linCat[PanelLineNum]];
        MaLang = Singleton.Instance.List_MaLang.lang_ko[Singleton.Instance.linCat[PanelLineNum]];

        invenValue = MaValue.Inven + invenPlusDex;
        speedValue = MaValue.speed + speedPlusDex;
        speedTxt.text = speedValue.ToString();

        // Forgetting learned slots matches the loop below, which marks every open slot unlearned
        // and stops its timer.
        learnRecipeButton.Clear();

        //recipeAll reset----------------
        for (int i = 0; i < invenValue; i++)
        {
            RecipeButton[i].GetComponent<Image>().sprite = so_bSimage.bPlus;
            RecipeButton[i].GetComponent<MasterList_Rb>().cTimeImageChange();
            RecipeButton[i].interactable = true;

            RecipeButton[i].GetComponent<MasterList_Rb>().cTimeRun = false;
            RecipeButton[i].GetComponent<MasterList_Rb>().cTime = 0;
            RecipeButton[i].GetComponent<MasterList_Rb>().cTimeSpeed = speedValue;
            RecipeLearnCheck[i] = false;
        }

        // Slots past the open count get the block sprite and cannot be clicked.
        for (int i = invenValue; i < RecipeButton.Length; i++)
        {
            RecipeButton[i].GetComponent<Image>().sprite = so_bSimage.bBlock;
            RecipeButton[i].GetComponent<MasterList_Rb>().cTimeImageChange();
            RecipeButton[i].interactable = false;
        }

        mPotrait.sprite = so_mFsprite.mFbase[MaValue.IdNum];
        text_name.text = MaLang.name;
    }


    /// <summary>
    /// Uses the MaId from the last SetMaster: the animator comes from its color and the head sprite
    /// from its IdNum.
    /// </summary>
    public void SetTopMaster()
    {
        topMasterBody.SetActive(true);
        topMasterBody.GetComponent<Animator>().runtimeAnimatorController = so_bAni.bAni[MaId.color];
        TopMasterHead.GetComponent<SpriteRenderer>().sprite = so_mFsprite.mFwork[MaId.IdNum];

    }
    
    private AudioSource makeSushiSound;
    /// <summary>
    /// Both checks run in order. An unlearned slot only enters purchase mode. A learned slot starts
    /// cooking only while cookingDone for the line is false, that is, while no finished dish waits.
    /// </summary>
    public void buttonActionCheck(int num)
    {
        if (RecipeLearnCheck[num] == false)
        {
            LearnButtonNum = num;
            BottomAreaCon.bClick_ChangeBottomTo_MasterRecipe();
        }

        if (RecipeLearnCheck[num] == true)
        {
            if (Singleton.Instance.cookingDone[PanelLineNum] == false)
            {
                // Disabling its own button keeps the running timer from being restarted mid-cook.
                RecipeButton[num].GetComponent<MasterList_Rb>().cTimeImage.SetActive(true);
                RecipeButton[num].interactable = false;
                RecipeButton[num].GetComponent<MasterList_Rb>().cTimeRun = true;
                workingCircle.SetActive(true);

                // Locks other learned slots so a line cooks one recipe at a time until
                // cookingDoneSignal fires.
                for (int i = 0; i < learnRecipeButton.Count; i++)
                {
                    if (learnRecipeButton[i] != num)
                    {
                        RecipeButton[learnRecipeButton[i]].interactable = false;
                    }
                }
                masterWorking = true;
            }

        }
    }

    public void Click_ButtonFire()
    {
        SetMaster();

    }

    /// <summary>
    /// RecipeNum indexes the recipe sprites directly, so it must be below their count.
    /// </summary>
    public Sprite NewRecipe(int RecipeNum)
    {
        return so_bSimage.sushiBimage[RecipeNum];
    }


    public void Click_ButtonPlustRecipe(int num)
    {
        buttonActionCheck(num);
    }


    //-----------bgm------------------
    public void makeSushiBgm()
    {
        // makeSushiSound is fetched in Start from this object's AudioSource.
        if (Singleton.Instance.soundOnOff == true)
        {
            makeSushiSound.PlayOneShot(makeSushiSound.clip);
        }
    }
}
