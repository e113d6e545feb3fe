/*
 * Prepares one weekly reward per line when enabled and applies the chosen one on click. On the
 * first enable it copies each line's base Inven and speed into catInven and catSpeed, which then
 * count upgrades granted here. An active line rolls for an inventory slot, a speed step, or
 * money/chure. When a stat has reached 6 it calls reward_MoneyChure with a fresh roll instead, and
 * inactive lines always go to reward_MoneyChure. rewardBtnClick0 applies the stored rewardType,
 * sets timeScale to 1 and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class weekRewardCon : MonoBehaviour
{
    public Image[] imageL = new Image[3];
    public Image[] imageR = new Image[3];
    public Text[] textR = new Text[3];
    public Text text_title;
    public MasterList_Panel[] masterPanel = new MasterList_Panel[3];

    public BoardCon2 boardCon;

    public SO_mFsprite so_mFs;

    private int randNum;

    public Sprite rewardMoney;
    public Sprite rewardChure;
    public Sprite plusInven;
    public Sprite plusSpeed;

    private int[] catInven = new int[3];
    private int[] catSpeed = new int[3];

    private int[] rewardType = new int[3];
    private int[] ranMoney = new int[3];

    public bool setInitailize = true;

    private void OnEnable()
    {
        // Integer division gives the week: day 0 is week 1, day 13 is week 2.
        text_title.text = (Singleton.Instance.inGameDay / 7 + 1) + "주차 보상!";

        // The copy is taken only while setInitailize is true; later enables keep the counts raised
        // by earlier rewards.
        if(setInitailize == true)
        {
            for (int i = 0; i < 3; i++)
            {
                catInven[i] = Singleton.Instance.List_MaValue.masterValue[Singleton.Instance.linCat[i]].Inven;
                catSpeed[i] = Singleton.Instance.List_MaValue.masterValue[Singleton.Instance.linCat[i]].speed;
            }
            setInitailize = false;
        }
        
        for (int i = 0; i < 3; i++)
        {
            if (Singleton.Instance.masterOnOff[i] == true)
            {
                // The integer Range excludes the max, so 0–8: 0–3 (4 of 9) is inventory, 4–7 is
                // speed, 8 is money/chure.
                randNum = Random.Range(0, 9);

                if (randNum <= 3)
                {
                    // The cap of 6 matches the six slot buttons in MasterList_Panel.
                    if (catInven[i] < 6)
                    {
                        textR[i].text = "";
                        imageR[i].color = new Color(1, 1, 1, 1);
                        imageL[i].sprite = so_mFs.mFbase[Singleton.Instance.linCat[i]];
                        imageR[i].sprite = plusInven;
                        rewardType[i] = 0;
                    }
                    else
                    {
                        randNum = Random.Range(0, 10);

                        reward_MoneyChure(randNum, i);
                    }
                }
                if (3 < randNum && randNum <= 7)
                {
                    // Speed also stops at 6 before falling back to money or chure.
                    if (catSpeed[i] < 6)
                    {
                        textR[i].text = "";
                        imageR[i].color = new Color(1, 1, 1, 1);
                        imageL[i].sprite = so_mFs.mFbase[Singleton.Instance.linCat[i]];
                        imageR[i].sprite = plusSpeed;
                        rewardType[i] = 1;
                    }
                    else
                    {
                        randNum = Random.Range(0, 10);

                        reward_MoneyChure(randNum, i);
                    }
                }
                if (randNum == 8)
                {
                    randNum = Random.Range(0, 10);

                    reward_MoneyChure(randNum, i);
                }
            }
            else
            {
                randNum = Random.Range(0, 10);

                reward_MoneyChure(randNum, i);
            }
        }

    }

    /// <summary>
    /// num is the line index; it also indexes masterPanel and the reward arrays.
    /// </summary>
    public void rewardBtnClick0(int num)
    {
        switch (rewardType[num])
        {
            case 0:
                masterPanel[num].upMasterInven();
                // Raising the count lets next week's cap check see this upgrade.
                catInven[num]++;
                break;
            case 1:
                masterPanel[num].upMasterSpeed();
                textR[num].text = "";
                catSpeed[num]++;
                break;
            case 2:
                // Adds the amount rolled in reward_MoneyChure for this line.
                Singleton.Instance.inGameMoney += ranMoney[num];
                break;
            case 3:
                boardCon.ResetChure();
                break;
        }

        // Sets game time back to normal speed before the panel closes.
        Time.timeScale = 1;
        this.gameObject.SetActive(false);

    }

    /// <summary>
    /// A roll of 1 out of 0–9 (1 in 10) gives chure; any other roll gives 1–100 money. Either way
    /// the right image is made transparent and the text shows the amount.
    /// </summary>
    public void reward_MoneyChure(int ranNum, int num)
    {

        if (ranNum == 1)
        {
            rewardType[num] = 3;
            imageL[num].sprite = rewardChure;
            imageR[num].color = new Color(1, 1, 1, 0);
            textR[num].text = 1 + "";
        }
        else
        {
            ranMoney[num] = Random.Range(1, 101);
            rewardType[num] = 2;
            imageL[num].sprite = rewardMoney;
            imageR[num].color = new Color(1, 1, 1, 0);
            textR[num].text = ranMoney[num].ToString();
        }
    }




}
