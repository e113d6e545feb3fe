/*
 * Holds game state shared by all scripts through Instance, which creates the object on first
 * access. As a plain class kept in a static field it is not tied to any scene object. Many fields
 * are flags set by one script and cleared by another, such as LearnRecipeDone between the recipe
 * purchase and MasterList_Panel. The three-entry arrays are indexed by line number.
 */
using System.Collections.Generic;
using UnityEngine;


public class Singleton
{
    private static Singleton instance;

    //-----------time--------------------
    public float angryMinus = 0.12f;
    public float angryPlus =  0.008f;
    public float angryPlusIncre = 0.0006f;
    public bool tutorialRun;
    public bool tutorialOpen;
    public bool GameStart;
    //----------ingame----------
    public bool[] masterOnOff = new bool[3];
    // 3개의 라인
    public int inGameMoney = 40;
    /// <summary>
    /// Maps a line number to an index into List_MaIdList, List_MaValue and List_MaLang.
    /// </summary>
    public List<int> linCat = new List<int>();
    

    /// <summary>
    /// cookingDone holds the line while a dish waits; cookingDoneSignal is a one-shot signal
    /// consumed by the panel.
    /// </summary>
    public bool[] cookingDone = new bool[3];
    /// <summary>
    /// Set by the timer when a dish finishes; MasterList_Panel clears it after unlocking its slots.
    /// </summary>
    public bool[] cookingDoneSignal = new bool[3];
    /// <summary>
    /// Recipe number of the dish each line last finished.
    /// </summary>
    public int[] cookingRecipe = new int[3];

    /// <summary>
    /// weekRewardCon turns this into a week number as inGameDay / 7 + 1, so day 6 is week 1 and day
    /// 7 is week 2.
    /// </summary>
    public int inGameDay = -1;

    //------------------------
    // 채우기 관리
    public bool ChureOn;

    public bool[] ableEat = new bool[9];
    public bool[] EatDone = new bool[9];
    public int[] orderRecipe = new int[10];

    public bool[] mealEnd = new bool[9];
    public int ableWorkCount = 9;

    public bool GuestGenerator_Initialize;
    public bool belt_Initialize;
    //---소리관련
    public bool soundOnOff;

    //대표 수치
    public bool mainGoldDiaUpdate;

    //-------------케주얼 리스트-------------------

    public int LastDay;
    public bool beltRotationOn;

    //---------------- ingame--------------
    public float angryGauge;
    public bool minusAngry;

    //----------------로딩 and phase management

    public Class_Phase List_inGamePhase;

    //------------------------------------
    public bool LearnRecipeDone;
    /// <summary>
    /// Written together with LearnRecipeDone; the panel reads it as the recipe index for the
    /// waiting slot.
    /// </summary>
    public int  LearnDo_RecipeListNum;
    //------------셰프 레시피

    public Class_MasterId List_MaIdList;
    /// <summary>
    /// All three lists are indexed by a linCat value, and their entries must line up.
    /// </summary>
    public Class_MasterValue List_MaValue;
    public Class_MasterLang List_MaLang;

    //----------------------------------------
    //----------------------------------------

    private Singleton() { }
    /// <summary>
    /// Every caller shares the one object created on the first call.
    /// </summary>
    public static Singleton Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Singleton();
            }
            return instance;
        }

    }
}
