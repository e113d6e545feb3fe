/*
 * Drives the staff collection screen. Start builds one MasterCollect_pannel card per entry in the
 * shared language list, loads the three hired ids from PlayerPrefs into Singleton.Instance.linCat,
 * and then hides the screen. A card click or a tab switch through tabUpdate writes an id into the
 * shared so_collecID asset and raises its doUpdate flag. Update handles that flag once, drawing
 * either the upgrade view for an unlocked member or the purchase view for a locked one. The click
 * handlers spend gold or diamonds from PlayerPrefs, change the member's masterValue entry, then
 * raise doUpdate to redraw and mainGoldDiaUpdate so the main canvas refreshes its totals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MasterCollect : MonoBehaviour
{
    /// <summary>
    /// One entry per hire slot, so an index here matches linCat and the lineCat0 to lineCat2 keys.
    /// tabFace shows the face hired in that slot. tab is tinted white for the selected slot and
    /// grey for the others.
    /// </summary>
    public Image[] tabFace = new Image[3];
    public Image[] tab = new Image[3];
    public GameObject market;

    /// <summary>
    /// Cards are created in maInfoLang order, so an index here is also the staff id used for
    /// maValue, maId and the face sprite table.
    /// </summary>
    List<MasterCollect_pannel> collectPanels = new List<MasterCollect_pannel>();
    List<lang_ko> maInfoLang = new List<lang_ko>();
    /// <summary>
    /// Start fills this from the singleton. Each entry's Lock, Inven and speed choose which view
    /// Update shows and set every price on this screen.
    /// </summary>
    List<masterValue> maValue = new List<masterValue>();
    List<inDex_Master> maId = new List<inDex_Master>();

    public DataCon savePalnB;
    public SO_collecID so_collecID;
    public SO_mBsprite so_mBsprite;
    public SO_mFsprite so_mFsprite;

    public Image head;
    public Image body;
    public Text name;
    public Text story;
    public Text invenTxt;
    public Text speedTxt;

    public Sprite lockPanel;                //자물쇠 패널
    public Sprite unlockPanel;              //잠금 해제함.

    public GameObject LockMasterPanel;      //잠김 상태시 보여질 컨텐츠 패널
    public Text goldIndex;
    /// <summary>
    /// goldCost and diaCost are set only in the locked branch of Update and are read by the two
    /// purchase handlers.
    /// </summary>
    int goldCost;
    public Text diaIndex;
    int diaCost;

    public GameObject upgradeMasterPanel;   //해금됬을시 보여질 컨텐츠 패널
    public GameObject MaShopPanel;
    public GameObject ContentPanel;

    /// <summary>
    /// tabNum is the hire slot being edited. extabNum keeps the slot selected before it, so that
    /// tab can be dimmed.
    /// </summary>
    int tabNum;
    int extabNum;

    public Button hireButton;
    public Text hireButtonTxt;

    public Button invenUpButton;
    public Text invenUpButtonTxt;
    /// <summary>
    /// Update or tabUpdate sets this from the current level. The upgrade handler charges whatever
    /// value was drawn last.
    /// </summary>
    int invenUpCost;

    public Button speedUpButton;
    public Text speedUpButtonTxt;
    int speedUpCost;

    // Start is called before the first frame update
    void Start()
    {
        tabNum = 0;
        extabNum = 0;

        // PlayerPrefs.GetInt returns 0 for a missing key, so on first launch all three slots hold
        // staff id 0. Later code reads linCat by slot index 0 to 2, so these appends fix the slot
        // order.
        Singleton.Instance.linCat.Add(PlayerPrefs.GetInt("lineCat0"));
        Singleton.Instance.linCat.Add(PlayerPrefs.GetInt("lineCat1"));
        Singleton.Instance.linCat.Add(PlayerPrefs.GetInt("lineCat2"));

        maInfoLang = Singleton.Instance.List_MaLang.lang_ko;            //마스터 이름 스토리 가져옴
        maValue = Singleton.Instance.List_MaValue.masterValue;            //마스터 밸류(능력치)값 가져옴
        maId = Singleton.Instance.List_MaIdList.masterIndex;            //마스터 아이콘 인덱스(이미지) 가져옴

        // The ids in linCat index the same face table the cards use.
        tabFace[0].sprite = so_mFsprite.mFbase[Singleton.Instance.linCat[0]];
        tabFace[1].sprite = so_mFsprite.mFbase[Singleton.Instance.linCat[1]];
        tabFace[2].sprite = so_mFsprite.mFbase[Singleton.Instance.linCat[2]];

        tab[0].color = new Color(1, 1, 1);
        tab[1].color = new Color(0.7f, 0.7f, 0.7f);
        tab[2].color = new Color(0.7f, 0.7f, 0.7f);

        // The card count follows maInfoLang.Count. maValue and mFbase are indexed by the same i,
        // so they need at least that many entries.
        for (int i = 0; i < maInfoLang.Count; i++)
        {
            GameObject clone = Instantiate(MaShopPanel, new Vector3(0, 0, 0), Quaternion.identity, ContentPanel.transform);
            collectPanels.Add(clone.GetComponent<MasterCollect_pannel>());
            collectPanels[i].invenText.text = maValue[i].Inven + "";
            collectPanels[i].speedText.text = maValue[i].speed + "";
            collectPanels[i].MaId = i;                                      //마스터 ㅇ디..
            // Both branches set the same portrait. Only the card background differs, using the
            // lock or the unlock sprite.
            if (maValue[i].Lock == true)
            {
                collectPanels[i].potrait.sprite = so_mFsprite.mFbase[i];      //마스터 얼굴 이미지
                collectPanels[i].GetComponent<Image>().sprite = lockPanel; //자물쇠 패널
            }
            else
            {
                collectPanels[i].potrait.sprite = so_mFsprite.mFbase[i];      //마스터 얼굴 이미지
                collectPanels[i].GetComponent<Image>().sprite = unlockPanel; //잠금해제
            }
        }
        // Hiding the object here fires OnDisable once. That calls tabUpdate(0), so the member in
        // slot 0 is already selected the first time the screen opens.
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        // doUpdate is a one-shot request shared through so_collecID. It is cleared at the end of
        // this block, so each change redraws the view once.
        if (so_collecID.doUpdate == true)
        {
            if (maValue[so_collecID.idNum].Lock == false)           //잠금 해제 됬을 시 보여질 판넬 활성화
            {
                invenUpButton.interactable = true;
                speedUpButton.interactable = true;

                // The panels are swapped only when the wrong one is showing.
                if (upgradeMasterPanel.activeSelf == false)
                {
                    LockMasterPanel.SetActive(false);
                    upgradeMasterPanel.SetActive(true);
                }
                // Each stat stops at level 2. Below that, the price is the level times 5000, so
                // level 1 costs 5000 to reach level 2.
                if (maValue[so_collecID.idNum].Inven >= 2)
                {
                    invenUpButton.interactable = false;
                    invenUpButtonTxt.text = "MAX";
                }
                else
                {
                    invenUpButton.interactable = true;
                    invenUpCost = maValue[so_collecID.idNum].Inven * 5000;
                    invenUpButtonTxt.text = invenUpCost + "";
                }
                if (maValue[so_collecID.idNum].speed >= 2)
                {
                    speedUpButton.interactable = false;
                    speedUpButtonTxt.text = "MAX";
                }
                else
                {
                    speedUpButton.interactable = true;
                    speedUpCost = maValue[so_collecID.idNum].speed * 5000;
                    speedUpButtonTxt.text = speedUpCost + "";
                }

                head.sprite = so_mFsprite.mFbase[so_collecID.idNum];                                     //마스터 결제창 얼굴 보여주기
                body.sprite = so_mBsprite.mBsprite[maId[so_collecID.idNum].color];  //마스터 결제창 몸색 보여주기
                name.text = maInfoLang[so_collecID.idNum].name;                                         //마스터 결제창 이름 보여주기
                story.text = maInfoLang[so_collecID.idNum].Story;                                       //마스터 결제창 스토리 보여주기

                // A member already placed in any of the three slots cannot be hired again, so the
                // hire button is disabled and shows the hired label.
                if (Singleton.Instance.linCat.Contains(so_collecID.idNum))
                {
                    hireButtonTxt.text = "고용중";
                    hireButton.interactable = false;
                }
                else
                {
                    hireButtonTxt.text = "고 용";
                    hireButton.interactable = true;
                }
            }
            else                                        //잠금 상태일시 보여질 판넬 활성화
            {
                // Both prices are rebuilt from zero on every redraw of the locked view.
                goldCost = 0;
                diaCost = 0;
                if (LockMasterPanel.activeSelf == false)
                {
                    LockMasterPanel.SetActive(true);
                    upgradeMasterPanel.SetActive(false);
                }

                // For each stat, every level from 1 up to the current level adds that level times
                // 5000. With Inven 2 and speed 1 this gives 5000 + 10000 + 5000 = 20000 gold.
                for (int i = 1; i < (maValue[so_collecID.idNum].Inven + 1); i++)
                {
                    goldCost += (i * 5000);
                }
                for (int i = 1; i < (maValue[so_collecID.idNum].speed + 1); i++)
                {
                    goldCost += (i * 5000);
                }
                // Integer division, so 20000 gold gives 10 diamonds and 5000 gold gives 2.
                diaCost = goldCost / 2000;

                goldIndex.text = goldCost + "";
                diaIndex.text = diaCost + "";

                head.sprite = so_mFsprite.mFbase[so_collecID.idNum];                                     //마스터 결제창 얼굴 보여주기
                body.sprite = so_mBsprite.mBsprite[maId[so_collecID.idNum].color];  //마스터 결제창 몸색 보여주기
                // The locked view shows the face and body colour but replaces the name and story
                // with fixed text.
                name.text = "???";                                         //마스터 결제창 이름 보여주기
                story.text = "출근 준비 중!";                                       //마스터 결제창 스토리 보여주기
            }

            invenTxt.text = maValue[so_collecID.idNum].Inven + "";                                   //수납력 보여주기
            speedTxt.text = maValue[so_collecID.idNum].speed + "";                                   //속도 보여주기
            // The stat texts above are drawn in both views before the request is cleared.
            so_collecID.doUpdate = false;
        }
    }

    /// <summary>
    /// Runs on every hide, including the one at the end of Start. It notifies savePalnB, then
    /// resets the detail view to the member in the current tab through tabUpdate. Because tabUpdate
    /// also raises doUpdate, the first Update after reopening redraws that member.
    /// </summary>
    void OnDisable()
    {
        savePalnB.exitMasterCollect();
        hireButton.interactable = false;
        tabUpdate(tabNum);
    }

    public void click_invenUp()
    {
        // The check uses the price drawn last. When the player has too little gold, the market
        // panel opens instead.
        if (PlayerPrefs.GetInt("goldMoney") >= invenUpCost) //인벤토리 업 시 컷코스트
        {
            // The new level is taken from the panel's text plus one. That text must stay in step
            // with maValue.
            int invenup = System.Convert.ToInt32(collectPanels[so_collecID.idNum].invenText.text);
            invenup = invenup + 1;
            collectPanels[so_collecID.idNum].invenText.text = invenup + "";
            // Both maValue and the singleton's list are written. Raising doUpdate redraws the view
            // with the new level and price, and mainGoldDiaUpdate makes mainCavasCon reread the
            // gold total.
            maValue[so_collecID.idNum].Inven = invenup;
            Singleton.Instance.List_MaValue.masterValue[so_collecID.idNum].Inven = invenup;
            int money = PlayerPrefs.GetInt("goldMoney") - invenUpCost;
            PlayerPrefs.SetInt("goldMoney", money);
            so_collecID.doUpdate = true;
            Singleton.Instance.mainGoldDiaUpdate = true;
        }
        else
        {
            market.SetActive(true);
        }
    }

    /// <summary>
    /// Same steps as click_invenUp, applied to the speed stat. The current level is read from the
    /// card's speed text.
    /// </summary>
    public void click_speedUp()
    {
        if (PlayerPrefs.GetInt("goldMoney") >= speedUpCost)
        {
            int spdup = System.Convert.ToInt32(collectPanels[so_collecID.idNum].speedText.text);
            spdup = spdup + 1;
            collectPanels[so_collecID.idNum].speedText.text = spdup + "";
            maValue[so_collecID.idNum].speed = spdup;
            Singleton.Instance.List_MaValue.masterValue[so_collecID.idNum].speed = spdup;
            int money = PlayerPrefs.GetInt("goldMoney") - speedUpCost;
            PlayerPrefs.SetInt("goldMoney", money);
            so_collecID.doUpdate = true;
            Singleton.Instance.mainGoldDiaUpdate = true;
        }
        else
        {
            market.SetActive(true);
        }
    }

    /// <summary>
    /// goldCost is valid only after Update has drawn the locked view for this staff member.
    /// </summary>
    public void click_purchaseGold()
    {
        // On success the card background switches to the unlock sprite, Lock is cleared and
        // goldCost is charged. The redraw that follows then shows the upgrade view.
        if (PlayerPrefs.GetInt("goldMoney") >= goldCost)
        {
            collectPanels[so_collecID.idNum].GetComponent<Image>().sprite = unlockPanel;  //잠금해제 판넬로 변경함
            Singleton.Instance.List_MaValue.masterValue[so_collecID.idNum].Lock = false;
            maValue[so_collecID.idNum].Lock = false;
            int money = PlayerPrefs.GetInt("goldMoney") - goldCost;
            PlayerPrefs.SetInt("goldMoney", money);
            so_collecID.doUpdate = true;
            Singleton.Instance.mainGoldDiaUpdate = true;
        }
        else
        {
            market.SetActive(true);
        }
    }

    /// <summary>
    /// Unlocks the member through the same steps, paid in greenDia at diaCost.
    /// </summary>
    public void click_puchaseDia()
    {
        if (PlayerPrefs.GetInt("greenDia") >= diaCost)
        {
            collectPanels[so_collecID.idNum].GetComponent<Image>().sprite = unlockPanel;  //잠금해제 판넬로 변경함
            Singleton.Instance.List_MaValue.masterValue[so_collecID.idNum].Lock = false;
            int money = PlayerPrefs.GetInt("greenDia") - diaCost;
            PlayerPrefs.SetInt("greenDia", money);
            so_collecID.doUpdate = true;
            Singleton.Instance.mainGoldDiaUpdate = true;
        }
        else
        {
            market.SetActive(true);
        }
    }

    /// <summary>
    /// Hiding the object runs OnDisable.
    /// </summary>
    public void Click_ButtonBack()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Puts the member shown now into the selected slot. It updates the tab face, linCat and this
    /// slot's lineCat key, and Start reads that key back on the next launch.
    /// </summary>
    public void Clci_ButtonHire()
    {
        tabFace[tabNum].sprite = head.sprite;
        Singleton.Instance.linCat[tabNum] = so_collecID.idNum;

        PlayerPrefs.SetInt("lineCat" + tabNum, so_collecID.idNum);

        hireButtonTxt.text = "고용중";
        hireButton.interactable = false;
    }

    /// <summary>
    /// Each tab handler dims the previous tab and brightens the new one. If the same tab is clicked
    /// again, extabNum equals tabNum and the white tint applied second wins.
    /// </summary>
    public void Click_ButtonTab0()
    {
        extabNum = tabNum;
        tabNum = 0;
        tab[extabNum].color = new Color(0.7f, 0.7f, 0.7f);
        tab[tabNum].color = new Color(1, 1, 1);
        tabUpdate(tabNum);
    }
    public void Click_ButtonTab1()
    {
        extabNum = tabNum;
        tabNum = 1;
        tab[extabNum].color = new Color(0.7f, 0.7f, 0.7f);
        tab[tabNum].color = new Color(1, 1, 1);
        tabUpdate(tabNum);
    }
    public void Click_ButtonTab2()
    {
        extabNum = tabNum;
        tabNum = 2;
        tab[extabNum].color = new Color(0.7f, 0.7f, 0.7f);
        tab[tabNum].color = new Color(1, 1, 1);
        tabUpdate(tabNum);
    }
    /// <summary>
    /// Shows the member hired in the given slot. The parameter hides the tabNum field, and every
    /// caller passes the field itself. It always opens the upgrade panel and shows the hired label.
    /// It also raises doUpdate, so the next Update redraws this member according to its Lock state.
    /// </summary>
    public void tabUpdate(int tabNum)
    {
        if (upgradeMasterPanel.activeSelf == false)
        {
            LockMasterPanel.SetActive(false);
            upgradeMasterPanel.SetActive(true);
        }

        int idNum = Singleton.Instance.linCat[tabNum];
        so_collecID.idNum = idNum;
        so_collecID.doUpdate = true;
        head.sprite = so_mFsprite.mFbase[idNum];
        body.sprite = so_mBsprite.mBsprite[maId[idNum].color];
        name.text = maInfoLang[idNum].name;
        story.text = maInfoLang[idNum].Story;

        
        hireButton.interactable = false;
        hireButtonTxt.text = "고용중";

        invenTxt.text = maValue[idNum].Inven + "";
        speedTxt.text = maValue[idNum].speed + "";

        // Prices here are 1500 per inventory level and 1000 per speed level, so Inven 1 shows
        // 1500. For an unlocked member, the next Update pass redraws these buttons with its own
        // formula.
        if (maValue[idNum].Inven >= 2)
        {
            invenUpButton.interactable = false;
            invenUpButtonTxt.text = "MAX";
        }
        else
        {
            invenUpButton.interactable = true;
            invenUpButtonTxt.text = (maValue[idNum].Inven * 1500) + "";
            invenUpCost = maValue[idNum].Inven * 1500;
        }
        if (maValue[idNum].speed >= 2)
        {
            speedUpButton.interactable = false;
            speedUpButtonTxt.text = "MAX";
        }
        else
        {
            speedUpButton.interactable = true;
            speedUpButtonTxt.text = (maValue[idNum].speed * 1000) + "";
            speedUpCost = maValue[idNum].speed * 1000;
        }
    }
}
