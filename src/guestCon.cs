using UnityEngine;

/// <summary>
/// One guest slot: orders from the day's menu, grows anger while it waits, takes a finished dish of
/// its order from a line, and pays and leaves once its heart has landed.
/// </summary>
public class guestCon : MonoBehaviour
{
    /// <summary>
    /// The slot, 0 to 8; the same as its heart's heartCon.guestNum.
    /// </summary>
    public int guestNum;
    public bool ableWork;
    public int[] openSushi = new int[10];
    public bool ChureOn;

    public GameObject heart;
    public SpriteRenderer orderImage;
    public SO_tSushi so_tSushi;
    public GameObject plusMoney;
    public int price = 10;

    void OnEnable()
    {
        // A new guest: no order yet, and nothing left from the slot's last guest.
        Singleton.Instance.mealEnd[guestNum] = false;
        Singleton.Instance.ableEat[guestNum] = false;
        Singleton.Instance.EatDone[guestNum] = false;
        Singleton.Instance.orderRecipe[guestNum] = -1;
        ChureOn = false;
        orderImage.sprite = null;
    }

    void Update()
    {
        Singleton s = Singleton.Instance;

        // openSushi is filled after the slot is activated, so the order is taken here.
        if (ableWork && s.orderRecipe[guestNum] == -1)
        {
            s.orderRecipe[guestNum] = openSushi[Random.Range(0, 10)];
            orderImage.sprite = so_tSushi.tS[s.orderRecipe[guestNum]];
            s.ableEat[guestNum] = true;
        }

        if (s.ableEat[guestNum])
        {
            if (ChureOn)
            {
                served(false);
            }
            for (int i = 0; i < 3 && s.ableEat[guestNum]; i++)
            {
                if (s.cookingDone[i] && s.cookingRecipe[i] == s.orderRecipe[guestNum])
                {
                    // Taking the dish frees the line to cook again.
                    s.cookingDone[i] = false;
                    served(true);
                }
            }
            if (s.ableEat[guestNum] && s.GameStart && !s.tutorialRun)
            {
                s.angryGauge += s.angryPlus * Time.deltaTime;
            }
        }
        ChureOn = false;

        // heartCon sets mealEnd when the heart lands.
        if (s.mealEnd[guestNum])
        {
            if (s.EatDone[guestNum])
            {
                s.inGameMoney += price;
                Instantiate(plusMoney, transform.position, Quaternion.identity, transform.parent);
            }
            DoInitialize();
            s.ableWorkCount += 1;
        }
    }

    /// <summary>
    /// Stops waiting and sends the heart; only a guest that ate pays.
    /// </summary>
    void served(bool ate)
    {
        Singleton.Instance.ableEat[guestNum] = false;
        Singleton.Instance.EatDone[guestNum] = ate;
        orderImage.sprite = null;
        heart.SetActive(true);
    }

    /// <summary>
    /// Back to an empty slot at once, without pay.
    /// </summary>
    public void DoInitialize()
    {
        heart.SetActive(false);
        ableWork = false;
        this.gameObject.SetActive(false);
    }
}
