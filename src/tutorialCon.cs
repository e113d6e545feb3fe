/*
 * Steps through eight tutorial pages in tuto, one shown at a time. Each handler hides the current
 * page and shows the next. OnEnable resets to page 0 and sets tutorialRun and tutorialOpen in
 * Singleton. tutorialRun is cleared on leaving index 1, and both flags are cleared by the last
 * handler. From index 3 on, tutoCount tracks the shown page. After their first call, the index 1
 * and 2 handlers reuse it to hide or reshow that page, taking panel1's learned flags for slots 0
 * and 1 into account.
 */
using UnityEngine;

public class tutorialCon : MonoBehaviour
{
    public GameObject[] tuto = new GameObject[8];
    public MasterList_Panel panel1;

    private bool tuto2check;
    private bool tuto3check;

    /// <summary>
    /// Index of the current page from page 3 on; 0 until bClick_tuto3Pass first runs.
    /// </summary>
    private int tutoCount;

    private void OnEnable()
    {
        // tutorialRun is cleared at page 2, tutorialOpen only at the end.
        Singleton.Instance.tutorialRun = true;
        Singleton.Instance.tutorialOpen = true;
        tutoCount = 0;
        tuto2check = false;
        tuto3check = false;
        tuto[0].SetActive(true);
        tuto[1].SetActive(false);
        tuto[2].SetActive(false);
        tuto[3].SetActive(false);
        tuto[4].SetActive(false);
        tuto[5].SetActive(false);
        tuto[6].SetActive(false);
        tuto[7].SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void bClick_tuto1Pass()
    {
        tuto[0].SetActive(false);
        tuto[1].SetActive(true);
    }

    /// <summary>
    /// The flag is tested before it is set, so the first call only advances from index 1 to 2.
    /// Later calls hide page tutoCount while slot 0 is unlearned. Example: with tutoCount 3,
    /// tuto[3] is hidden.
    /// </summary>
    public void bClick_tuto2Pass1()
    {
        if (tuto2check == true)
        {
            if (panel1.RecipeLearnCheck[0] == false)
            {
                tuto[tutoCount].SetActive(false);
            }
        }

        if (tuto2check == false)
        {
            Singleton.Instance.tutorialRun = false;
            tuto[1].SetActive(false);
            tuto[2].SetActive(true);
            tuto2check = true;
        }
        


    }

    /// <summary>
    /// Same as bClick_tuto2Pass1 but checks slot 1's learned flag.
    /// </summary>
    public void bClick_tuto2Pass2()
    {
        if (tuto2check == true)
        {
            if (panel1.RecipeLearnCheck[1] == false)
            {
                tuto[tutoCount].SetActive(false);
            }

        }

        if (tuto2check == false)
        {
            Singleton.Instance.tutorialRun = false;
            tuto[1].SetActive(false);
            tuto[2].SetActive(true);
            tuto2check = true;
        }

    }

    /// <summary>
    /// The first call moves from index 2 to 3 and sets tutoCount to 3; later calls show
    /// tuto[tutoCount] again.
    /// </summary>
    public void bClick_tuto3Pass()
    {
        if(tuto3check == true)
        {
            tuto[tutoCount].SetActive(true);
        }

        if(tuto3check == false)
        {
            tuto[2].SetActive(false);
            tuto[3].SetActive(true);
            tutoCount = 3;
            tuto3check = true;
        }


    }

    /// <summary>
    /// Each of these handlers records the new index and swaps the two adjacent pages.
    /// </summary>
    public void bClick_tuto4Pass()
    {
        tutoCount = 4;
        tuto[3].SetActive(false);
        tuto[4].SetActive(true);
    }

    public void bClick_tuto5Pass()
    {
        tutoCount = 5;
        tuto[4].SetActive(false);
        tuto[5].SetActive(true);
    }

    public void bClick_tuto6Pass()
    {
        tutoCount = 6;
        tuto[5].SetActive(false);
        tuto[6].SetActive(true);
    }

    public void bClick_tuto7Pass()
    {
        tutoCount = 7;
        tuto[6].SetActive(false);
        tuto[7].SetActive(true);
    }

    /// <summary>
    /// Deactivating the object means the next enable restarts from OnEnable at page 0.
    /// </summary>
    public void bClick_tuto8Pass()
    {
        tuto[7].SetActive(false);
        Singleton.Instance.tutorialRun = false;
        Singleton.Instance.tutorialOpen = false;
        this.gameObject.SetActive(false);
    }




}
