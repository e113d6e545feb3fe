/*
 * Controls the three staff slots during a run. Enabling it refreshes each slot panel through
 * SetMaster and clears masterOnOff for all three slots. The add buttons open a slot, call
 * SetTopMaster on it and set its masterOnOff flag. Slot one is free, and slots two and three cost
 * 80 and 120 inGameMoney. Escape toggles pause once the game has started, and disabling the object
 * shows every employ button again.
 */
using UnityEngine;

public class MasterList : MonoBehaviour
{
    public GameObject[] Panel_MasterList = new GameObject[3];
    public GameObject[] Button_MasterEmploy = new GameObject[3];

    public GameObject Panel_Pause;

    public GameObject moneyWarning;

    void OnEnable()
    {
        Panel_MasterList[0].GetComponent<MasterList_Panel>().SetMaster();
        Panel_MasterList[1].GetComponent<MasterList_Panel>().SetMaster();
        Panel_MasterList[2].GetComponent<MasterList_Panel>().SetMaster();
        
        Singleton.Instance.masterOnOff[0] = false;
        Singleton.Instance.masterOnOff[1] = false;
        Singleton.Instance.masterOnOff[2] = false;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Singleton.Instance.GameStart == true)
            {
                // A timeScale of 0 marks the paused state, so Escape flips timeScale between 0 and
                // 1 and shows or hides the pause panel to match.
                if (Time.timeScale == 0)
                {
                    Time.timeScale = 1;
                    Panel_Pause.SetActive(false);
                }
                else
                {
                    Time.timeScale = 0f;
                    Panel_Pause.SetActive(true);
                }
            }
        }
    }
    void OnDisable()
    {
        // Shows every employ button again, so all three slots can be opened the next time the list
        // is shown.
        Button_MasterEmploy[0].SetActive(true);
        Button_MasterEmploy[1].SetActive(true);
        Button_MasterEmploy[2].SetActive(true);
    }


    public void Click_AddMaster1()
    {
        Panel_MasterList[0].SetActive(true);
        Button_MasterEmploy[0].SetActive(false);
        Panel_MasterList[0].GetComponent<MasterList_Panel>().SetTopMaster();
        Singleton.Instance.masterOnOff[0] = true;
    }

    public void Click_AddMaster2()
    {
        // Money is checked before anything changes. When the player has too little, only the
        // warning shows and the slot stays closed.
        if (Singleton.Instance.inGameMoney >= 80)
        {
            Singleton.Instance.inGameMoney -= 80;
            Panel_MasterList[1].SetActive(true);
            Button_MasterEmploy[1].SetActive(false);
            Panel_MasterList[1].GetComponent<MasterList_Panel>().SetTopMaster();
            Singleton.Instance.masterOnOff[1] = true;
        }
        else
        {
            moneyWarning.SetActive(true);
        }
    }

    public void Click_AddMaster3()
    {
        if (Singleton.Instance.inGameMoney >= 120)
        {
            Singleton.Instance.inGameMoney -= 120;
            Panel_MasterList[2].SetActive(true);
            Button_MasterEmploy[2].SetActive(false);
            Panel_MasterList[2].GetComponent<MasterList_Panel>().SetTopMaster();
            Singleton.Instance.masterOnOff[2] = true;
        }
        else
        {
            moneyWarning.SetActive(true);
        }
    }
}
