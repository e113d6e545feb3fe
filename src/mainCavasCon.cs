/*
 * Main menu canvas. It shows the gold and diamond totals from PlayerPrefs and the best day record.
 * It also opens and closes the collection, market, option, photo, notice and exit panels. The
 * totals are reread whenever another screen sets Singleton.Instance.mainGoldDiaUpdate. Escape
 * closes the topmost open panel, or toggles the exit dialog when none is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainCavasCon : MonoBehaviour
{
    public Text GoldTxt;
    public Text DiaTxt;
    
    public GameObject masterCollect;
    public GameObject market;
    public GameObject newIcon;
    public GameObject optionPanel;
    public GameObject PhotoPanel;
    public GameObject PhotoPanel2;
    public Text RecordInBtn;
    public GameObject firstNotice;
    public GameObject Image_ExitGame;

    private AudioSource mainBgm;

    void Awake()
    {
        // Awake mutes through GetComponent because mainBgm is set only in Start. A missing
        // soundOnOff key leaves the sound on.
        if (PlayerPrefs.HasKey("soundOnOff") && PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            GetComponent<AudioSource>().mute = true;
        }
        // The notice appears on every launch until bclick_noticOnOff stores this key.
        if (!PlayerPrefs.HasKey("firstNotice"))
        {
            firstNotice.SetActive(true);
        }
    }

    void OnEnable()
    {
        newIcon.SetActive(false);
        // The record is updated whenever the last run went further; before the first record the
        // GetInt default is 0.
        if (Singleton.Instance.LastDay > PlayerPrefs.GetInt("bestRecord"))
        {
            newIcon.SetActive(true);
            PlayerPrefs.SetInt("bestRecord",Singleton.Instance.LastDay);
        }
        // On the first enable mainBgm is still null because Start has not run yet, so Awake covers
        // that case and later enables mute here.
        if (PlayerPrefs.HasKey("soundOnOff") && mainBgm !=null && PlayerPrefs.GetInt("soundOnOff") == 0)
        {
            mainBgm.mute = true;
        }
        RecordInBtn.text = "기록 : " + PlayerPrefs.GetInt("bestRecord") + "일";
    }

    void Start()
    {
        mainBgm = GetComponent<AudioSource>();
        GoldTxt.text = PlayerPrefs.GetInt("goldMoney") + "";
        DiaTxt.text = PlayerPrefs.GetInt("greenDia") + "";
    }

    void Update()
    {
        // A one-shot flag set by the purchase handlers. It is cleared once the texts have been
        // reread.
        if (Singleton.Instance.mainGoldDiaUpdate)
        {
            GoldTxt.text = PlayerPrefs.GetInt("goldMoney") + "";
            DiaTxt.text = PlayerPrefs.GetInt("greenDia") + "";
            Singleton.Instance.mainGoldDiaUpdate = false;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The order of these checks decides which panel Escape closes first. The collection
            // screen can open the market on top of itself when gold runs short, so with both open
            // only the market closes.
            if (!masterCollect.activeSelf && !market.activeSelf 
                && !optionPanel.activeSelf && !PhotoPanel2.activeSelf)
            {
                if (!Image_ExitGame.activeSelf)
                {
                    Image_ExitGame.SetActive(true);

                }
                else
                {
                    Image_ExitGame.SetActive(false);
                }
                return;
            }
            else if (masterCollect.activeSelf && market.activeSelf)
            {
                market.SetActive(false);
                return;
            }
            else if (masterCollect.activeSelf)
            {
                masterCollect.SetActive(false);
                return;
            }
            if(market.activeSelf)
            {
                market.SetActive(false);
                return;
            }
            if (optionPanel.activeSelf)
            {
                optionPanel.SetActive(false);
                return;
            }
            if (PhotoPanel2.activeSelf)
            {
                // The two photo panels are opened and closed together.
                PhotoPanel.SetActive(false);
                PhotoPanel2.SetActive(false);
                return;
            }
        }
    }

    public void BClick_masterCollect()
    {
        if (!masterCollect.activeSelf)
        {
            masterCollect.SetActive(true);
            // Opening the collection also hides the new-record marker.
            newIcon.SetActive(false);
        }
    }

    public void bclick_marketOnOff()
    {
        if (!market.activeSelf)
        {
            market.SetActive(true);
        }
        else
        {
            market.SetActive(false);
        }
    }
    public void bclick_optionOnOff()
    {
        if (!optionPanel.activeSelf)
        {
            optionPanel.SetActive(true);
        }
        else
        {
            optionPanel.SetActive(false);
        }
    }
    public void bclick_photoOnOff()
    {
        if (!PhotoPanel.activeSelf)
        {
            PhotoPanel.SetActive(true);
            PhotoPanel2.SetActive(true);
        }
        else
        {
            PhotoPanel.SetActive(false);
            PhotoPanel2.SetActive(false);
        }
    }
    public void bclick_noticOnOff()
    {
        firstNotice.SetActive(false);
        // Storing this key stops Awake from showing the notice on later launches.
        PlayerPrefs.SetInt("firstNotice",1);
    }

    public void Bclick_startAni()
    {
        // Sets the animator's startGame bool to start the start-game transition.
        transform.GetComponent<Animator>().SetBool("startGame", true);
    }
    public void Bclick_ExitGame()
    {
        Application.Quit();
    }
    public void Bclick_GoHome()
    {
        Image_ExitGame.SetActive(false);
    }
}
