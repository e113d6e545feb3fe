/*
 * Runs the in-game HUD. While Singleton.Instance.GameStart is set and no tutorial runs, each
 * Update moves the anger gauge display, the money counter with its coin bounce, and a clock needle
 * that counts in-game days. State is shared through Singleton.Instance: heartCon sets minusAngry,
 * RecipeCon spends inGameMoney, and this class reads both and advances inGameDay. Start caches the
 * face components and deactivates the object. OnEnable sets the starting money, and OnDisable puts
 * counters, speeds and Singleton values back to their start, so the next activation begins a fresh
 * run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BoardCon2 : MonoBehaviour
{
    public Text text_money;
    public Text text_day;
    public Text text_dayNum;
    public GameObject PausePanel;
    public Button chureButton;
    public GameObject rewardPanel;
    public GameObject boardFace;

    public Slider angrySlider;
    private Image bFaceSprite;
    private RectTransform bFaceTransform;

    public Sprite face1;
    public Sprite face2;
    public Sprite face3;
    public Sprite face4;

    public Sprite angryBarRed;
    public Sprite angryBarWhite;

    public RectTransform timeNeedle;

    public RectTransform MoneyCoin;
    private bool coinGrowing;
    private bool coinShrinking;

    /// <summary>
    /// angrtBar's fill and angrySlider show the same value, Singleton.Instance.angryGauge, and
    /// every place in this class writes them together.
    /// </summary>
    public Image angrtBar;

    /// <summary>
    /// exMoney is the last money value written to text_money; a mismatch triggers a text update and
    /// a coin bounce. exday is the last day that raised angryPlus.
    /// </summary>
    private int exMoney;
    private int exday;
    /// <summary>
    /// Clock counter that runs down from 0 to below -7.5 each day and also sets the needle angle.
    /// </summary>
    private float addSec;

    private int waveSpeed;
    private float wavePhase;
    private float waveOffset;

    /// <summary>
    /// Clock units per second: 1.2 makes a day last 7.5 / 1.2 = 6.25 seconds of scaled time.
    /// </summary>
    private float daySpeed;

    public AudioSource inGameMusic;
    private AudioSource audioSource;
    public AudioClip gameOverSound;
    public AudioClip heartSound;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        daySpeed = 1.2f;

        // This differs from the 40 that OnEnable sets, so the first running frame writes the money
        // text.
        exMoney = 1;
        exday = 0;
        // Starts at -31, already past a day's -7.5, so the first tick (day 0) comes on the first
        // frame the clock runs.
        addSec = -31f;

        coinGrowing = false;
        coinShrinking = false;
        bFaceSprite = boardFace.GetComponent<Image>();
        bFaceTransform = boardFace.GetComponent<RectTransform>();

        angrtBar.fillAmount = Singleton.Instance.angryGauge;
        angrySlider.value = Singleton.Instance.angryGauge;

        waveSpeed = 8;
        wavePhase = 0;
        waveOffset = 0;

        // If the object starts active, OnEnable has already run, and this deactivation fires
        // OnDisable. OnDisable needs bFaceSprite, which is set above. Later activations start from
        // those reset values.
        this.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        rewardPanel.GetComponent<weekRewardCon>().setInitailize = true;
        // Each run starts with 40 money. OnDisable puts exMoney back to 1, so the display
        // refreshes on the next frame.
        Singleton.Instance.inGameMoney = 40;
    }

    void OnDisable()
    {
        rewardPanel.SetActive(false);
        Singleton.Instance.angryPlus = 0.008f;
        exMoney = 1;
        exday = 0;
        addSec = -31f;
        daySpeed = 1.2f;
        // Set to -1 so that the forced first clock tick makes it day 0.
        Singleton.Instance.inGameDay = -1;

        Singleton.Instance.angryPlusIncre = 0.0006f;

        timeNeedle.rotation = Quaternion.Euler(0, 0, 0);

        Singleton.Instance.ChureOn = false;
        chureButton.interactable = true;

        coinGrowing = false;
        bFaceSprite.sprite = face1;
        inGameMusic.pitch = 1;

        waveSpeed = 8;
        wavePhase = 0;
        waveOffset = 0;
    }

    

    // Update is called once per frame
    void Update()
    {

        // Time-driven updates stop while a tutorial runs or after the game ends. The pause button
        // halts them through Time.timeScale instead.
        if (Singleton.Instance.GameStart && !Singleton.Instance.tutorialRun)
        {
            angryGauge();
            inGameMoneyCon();
            inGameTimeCon();

            // exday only moves on multiples of 6, so days 6, 12, 18 and so on each raise angryPlus
            // once. Day 0 is skipped because exday starts at 0, and other days fail the inner
            // test.
            if (Singleton.Instance.inGameDay != exday)
            {
                if (Singleton.Instance.inGameDay % 6 == 0)
                {
                    exday = Singleton.Instance.inGameDay;
                    // angryPlus is raised by angryPlusIncre (reset to 0.0006 on disable), so anger
                    // builds faster as days pass.
                    Singleton.Instance.angryPlus += Singleton.Instance.angryPlusIncre;
                }
            }
        }
                    
        // Filling the bar to 1 makes this condition false on later frames, so the game-over sound
        // plays once. angryGauge() is not called while GameStart is false, so this class does not
        // lower the fill again.
        if (!Singleton.Instance.GameStart && angrtBar.fillAmount != 1)
        {
            gameOverSoundPlay();
            angrtBar.fillAmount = 1;
            angrySlider.value = 1;
        }
        
    }

    /// <summary>
    /// The face's pulse speed (waveSpeed) and music pitch step up per quarter of the gauge; the
    /// sprite check keeps each band's changes to a single time on entry.
    /// </summary>
    public void angryGauge()
    {
        // The sine over 10 swings the face scale between 3.2 and 3.4. At waveSpeed 8 one cycle
        // takes 2π / 8 ≈ 0.79 s; at 20 it takes about 0.31 s.
        wavePhase += waveSpeed * Time.deltaTime;
        waveOffset = Mathf.Sin(wavePhase) / 10;

        this.bFaceTransform.localScale = new Vector3(3.3f + waveOffset, 3.3f + waveOffset, 1);

        // Clearing minusAngry here makes each request lower the gauge by angryMinus once.
        if (Singleton.Instance.minusAngry)
        {
            Singleton.Instance.angryGauge -= Singleton.Instance.angryMinus;
            angrtBar.sprite = angryBarWhite;

            // The bar shows angryBarWhite for 0.1 s before the coroutine sets it back to red.
            StartCoroutine(changeAngryBar());
            
            Singleton.Instance.minusAngry = false;
            heartSoundPlay();
        }

        // Clamping before the band checks keeps a large angryMinus inside the first band.
        if (Singleton.Instance.angryGauge < 0)
            Singleton.Instance.angryGauge = 0;

        if (Singleton.Instance.angryGauge < 0.25f && bFaceSprite.sprite != face1)
        {
            inGameMusic.pitch = 1;
            bFaceSprite.sprite = face1;
            bFaceTransform.localScale = new Vector3(3.3f, 3.3f, 1);
            waveSpeed = 8;
        }

        if (Singleton.Instance.angryGauge >= 0.25f && Singleton.Instance.angryGauge < 0.5f && bFaceSprite.sprite != face2)
        {
            inGameMusic.pitch = 1.25f;
            bFaceSprite.sprite = face2;
            waveSpeed = 12;
        }

        if (Singleton.Instance.angryGauge >= 0.5f && Singleton.Instance.angryGauge < 0.75f && bFaceSprite.sprite != face3)
        {
            inGameMusic.pitch = 1.5f;
            bFaceSprite.sprite = face3;
            waveSpeed = 16;
        }

        if (Singleton.Instance.angryGauge >= 0.75f && bFaceSprite.sprite != face4)
        {
            inGameMusic.pitch = 1.75f;
            bFaceSprite.sprite = face4;
            waveSpeed = 20;
        }

        angrtBar.fillAmount = Singleton.Instance.angryGauge;
        angrySlider.value = Singleton.Instance.angryGauge;
    }

    IEnumerator changeAngryBar()
    {
        yield return new WaitForSeconds(0.1f);
        angrtBar.sprite = angryBarRed;
    }

    public void inGameMoneyCon()
    {
        if(Singleton.Instance.inGameMoney != exMoney)
        {
            coinGrowing = true;
            text_money.text = Singleton.Instance.inGameMoney + "";
            exMoney = Singleton.Instance.inGameMoney;
        }

        if (coinGrowing)
        {
            // The coin grows at 3 units per second until x passes 1.1, then shrinks at the same
            // rate until below 0.9, where it snaps to 0.9. Starting from 0.9, each half takes
            // about 0.2 / 3 ≈ 0.07 s.
            MoneyCoin.localScale += new Vector3(3, 3, 3) * Time.deltaTime;

            if (MoneyCoin.localScale.x > 1.1)
            {
                coinShrinking = true;
                coinGrowing = false;
            }
        }

        if (coinShrinking)
        {
            MoneyCoin.localScale -= new Vector3(3, 3, 3) * Time.deltaTime;

            if (MoneyCoin.localScale.x < 0.9)
            {
                coinShrinking = false;
                MoneyCoin.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
        }
    }

    public void inGameTimeCon()
    {
        // At daySpeed 1.2 the counter drops from 0 to -7.5 in 6.25 s. Multiplied by 48, that is 0
        // to -360 degrees, so the needle makes one full turn per day.
        this.addSec -= daySpeed * Time.deltaTime;

        timeNeedle.rotation = Quaternion.Euler(0, 0, addSec * 48);

        if (this.addSec < -7.5)
        {
            // Reset to 0 rather than carried over, so any overshoot past -7.5 is dropped.
            addSec = 0;
            Singleton.Instance.inGameDay++;
            Singleton.Instance.LastDay = Singleton.Instance.inGameDay;
            text_dayNum.text = Singleton.Instance.inGameDay + "";
            // inGameDay % 7 picks the weekday label, with day 0 getting the first one. Case 0
            // resets the color to white after the colors set in cases 5 and 6.
            switch (Singleton.Instance.inGameDay % 7)
            {
                case 0:
                    text_day.text = "월";
                    text_day.color = new Color(1f, 1f, 1f);
                    break;
                case 1:
                    text_day.text = "화";
                    break;
                case 2:
                    text_day.text = "수";
                    break;
                case 3:
                    text_day.text = "목";
                    break;
                case 4:
                    text_day.text = "금";
                    break;
                case 5:
                    text_day.text = "토";
                    text_day.color = new Color32(93, 102, 255, 255);
                    break;
                case 6:
                    text_day.text = "일";
                    text_day.color = new Color32(255, 62, 62, 255);
                    // Each seventh day adds 0.1 to the clock speed and opens the reward panel. For
                    // example, 1.3 makes the next day 7.5 / 1.3 ≈ 5.8 s; OnDisable restores 1.2.
                    daySpeed += 0.1f;
                    rewardPanel.SetActive(true);
                    break;
            }
           
        }
    }

    public void bClick_PauseOrPlay()
    {
        // The clock, pulse and coin all scale by Time.deltaTime, so timeScale 0 freezes them until
        // the button is pressed again.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
            PausePanel.SetActive(false);
        }
        else
        {
            Time.timeScale = 0;
            PausePanel.SetActive(true);
        }
    }

    public void Bclick_ChureOn()
    {
        // The button stays disabled until ResetChure or OnDisable clears ChureOn.
        Singleton.Instance.ChureOn = true;
        chureButton.interactable = false;
    }

    public void ResetChure()
    {
        Singleton.Instance.ChureOn = false;
        chureButton.interactable = true;
    }

    public void heartSoundPlay()
    {
        if (Singleton.Instance.soundOnOff)
        {
            audioSource.clip = heartSound;
            // PlayOneShot lets heart sounds overlap. Both sound methods play only while soundOnOff
            // is set.
            audioSource.PlayOneShot(audioSource.clip);
        }
    }
    public void gameOverSoundPlay()
    {
        if (Singleton.Instance.soundOnOff)
        {
            audioSource.clip = gameOverSound;
            audioSource.PlayOneShot(audioSource.clip);
        }
    }
}
