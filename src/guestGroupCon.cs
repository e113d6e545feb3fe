/*
 * Spawns customers for each in-game day. Start, and any reset requested through
 * GuestGenerator_Initialize, build sushiRepertory: a copy of the day-by-day menu table in which
 * every sushi id is passed through a map shuffled within its phase. Update spawns
 * guestFactoryCount guests each time inGameDay changes while GameStart is true. makeGuest picks
 * one idle guest at random, copies that day's ten menu ids into it and lowers ableWorkCount. A
 * ChureOn request from the singleton is passed once to every active guest, with a sound.
 */
using System.Collections.Generic;
using UnityEngine;

public class guestGroupCon : MonoBehaviour
{
    public GameObject[] guest = new GameObject[9];
    /// <summary>
    /// Only its Length of 9 is used, as the loop bound over guest.
    /// </summary>
    private Component[] GuestCon = new guestCon[9];                                                         //손님 게임오브젝트 슬롯용
    
    private Class_Phase sushiRepertory = new Class_Phase();

    private float exDay;
    private int rangeCount;
    private int guestFactoryCount;

    private float randomGuest;
    private float randomRange;

    /// <summary>
    /// Map from a table sushi id, used as the index, to the id actually served. There are ten
    /// slots, one for each id from 0 to 9.
    /// </summary>
    private int[] openSushi = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };

    private Class_Phase indexPhase;
    private inDex_Phase dayMenu;

    private int MaxCount;
    private int phaseEnd;
    private int num;

    /// <summary>
    /// Holds the random picks of the current phase. It is cleared at the last pick of each phase,
    /// so the next phase's picks start again at index 0.
    /// </summary>
    List<int> updateS = new List<int>();
    List<int> openSushiPhase1;
    List<int> openSushiPhase2;
    List<int> openSushiPhase3;

    private AudioSource GuestBgm;
    public AudioClip chureSound;
    public AudioClip enterGeustSound;

    // Start is called before the first frame update
    void Start()
    {
        GuestBgm = GetComponent<AudioSource>();

        if (Singleton.Instance.List_inGamePhase != null)
        {
            indexPhase = Singleton.Instance.List_inGamePhase;
        }
        makeSushiRepertory();
        
        for (int i = 0; i < GuestCon.Length; i++)
        {
            guest[i].GetComponent<guestCon>().ableWork = false;
            guest[i].SetActive(false);
        }
        // exDay starts at -1, so the first Update with GameStart true counts as a new day and
        // spawns guests.
        exDay = -1;
        rangeCount = -1;
        randomGuest = 0;
        randomRange = 0;
        guestFactoryCount = 1;
    }

    // Update is called once per frame
    void Update()
    {
        ChureCon();

        if (Singleton.Instance.GuestGenerator_Initialize == true)
        {
            for (int i = 0; i < GuestCon.Length; i++)
            {
                if (guest[i].activeSelf)
                {
                    guest[i].GetComponent<guestCon>().DoInitialize();
                }
            }
            exDay = -1;
            rangeCount = -1;
            guestFactoryCount = 1;
            randomGuest = 0;
            randomRange = 0;

            // This must be reset before makeSushiRepertory, which writes into every slot again.
            openSushi = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            makeSushiRepertory();

            // After a reset every guest counts as idle again.
            Singleton.Instance.ableWorkCount = guest.Length;
            Singleton.Instance.GuestGenerator_Initialize = false;
        }
        if (Singleton.Instance.inGameDay != exDay && Singleton.Instance.GameStart == true)
        {
            for (int i = 0; i < guestFactoryCount; i++)
            {
                makeGuest();
            }
            exDay = Singleton.Instance.inGameDay;
            // The count changes after the day's spawn. Day 9 still spawns one guest, and each
            // later day change spawns two.
            if (exDay == 2)
            {
                guestFactoryCount = 1;
            }
            else if (exDay == 9)
            {
                guestFactoryCount = 2;
            }
            // Every 50th day raises angryPlusIncre a little. Day 0 also matches, since 0 % 50 ==
            // 0.
            if (exDay % 50 == 0)
            {
                Singleton.Instance.angryPlusIncre += 0.0001f;
            }
            if (Singleton.Instance.tutorialOpen == true)
                Singleton.Instance.tutorialRun = true;
        }
    }

    /// <summary>
    /// Rebuilds sushiRepertory. Each phase list is drawn from without replacement, so each block
    /// becomes a permutation of its own ids. Each day row of indexPhase is then translated through
    /// openSushi.
    /// </summary>
    void makeSushiRepertory()
    {
        phaseEnd = 0;
        // Ids are shuffled only within their own phase: 0 to 3 fill openSushi[0..3], 4 and 5 fill
        // [4..5], and 6 to 9 fill [6..9].
        openSushiPhase1 = new List<int> { 0, 1, 2, 3 };
        openSushiPhase2 = new List<int> { 4, 5 };
        openSushiPhase3 = new List<int> { 6, 7, 8, 9 };

        sushiRepertory.inDex_Phase.Clear();

        if (openSushiPhase1.Count != 0)
        {
            MaxCount = openSushiPhase1.Count;
            phaseEnd += MaxCount;
            // Phase one draws at i = 0, 1 and 2 while MaxCount is 4, 3 and 2, so updateS[i] is
            // always the pick just added. At i = 3 only one id is left; it is taken directly and
            // updateS is cleared.
            for (int i = 0; i < phaseEnd; i++)
            {
                if (MaxCount == 1)
                {
                    openSushi[i] = openSushiPhase1[0];
                    updateS.Clear();
                }
                if (MaxCount > 1)
                {
                    num = Random.Range(0, MaxCount);
                    updateS.Add(num);

                    openSushi[i] = openSushiPhase1[updateS[i]];
                    openSushiPhase1.RemoveAt(updateS[i]);
                    MaxCount -= 1;
                }
            }
        }
        if (openSushiPhase2.Count != 0)
        {
            MaxCount = openSushiPhase2.Count;
            phaseEnd += MaxCount;
            for (int i = phaseEnd - MaxCount; i < phaseEnd; i++)
            {
                if (MaxCount == 1)
                {
                    openSushi[i] = openSushiPhase2[0];
                    updateS.Clear();
                }
                if (MaxCount > 1)
                {
                    num = Random.Range(0, MaxCount);
                    updateS.Add(num);

                    // updateS was cleared at the end of phase one, so the pick for i = 4 sits at
                    // updateS[0]. The offsets 4 and 6 equal the first slot of each phase.
                    openSushi[i] = openSushiPhase2[updateS[i-4]];
                    openSushiPhase2.RemoveAt(updateS[i-4]);
                    MaxCount -= 1;
                }
            }
        }
        if (openSushiPhase3.Count != 0)
        {
            MaxCount = openSushiPhase3.Count;
            phaseEnd += MaxCount;
            for (int i = phaseEnd - MaxCount; i < phaseEnd; i++)
            {
                if (MaxCount == 1)
                {
                    openSushi[i] = openSushiPhase3[0];
                    updateS.Clear();
                }
                if (MaxCount > 1)
                {
                    num = Random.Range(0, MaxCount);
                    updateS.Add(num);

                    openSushi[i] = openSushiPhase3[updateS[i-6]];
                    openSushiPhase3.RemoveAt(updateS[i-6]);
                    MaxCount -= 1;
                }
            }
        }
        // Each day row holds ten table ids, which must lie between 0 and 9 because they index
        // openSushi. For example, if openSushi[2] is 1, every 2 in a row becomes 1.
        for (int i = 0; i < indexPhase.inDex_Phase.Count; i++)
        {
            dayMenu = new inDex_Phase();

            for (int j = 0; j < 10; j++)
            {
                dayMenu.sushiPro[j] = openSushi[indexPhase.inDex_Phase[i].sushiPro[j]];
            }
            sushiRepertory.inDex_Phase.Add(dayMenu);

            dayMenu.sushiPro.Initialize();
        }
    }

    void makeGuest()
    {
        // The range from 0 to 1 is split into ableWorkCount equal slices, one per idle guest in
        // array order. rangeCount counts the idle guests seen so far, starting from -1, so idle
        // guest k owns the slice (k*r, (k+1)*r]. With 3 idle guests and a roll of 0.5, r is about
        // 0.333 and the second idle guest is chosen.
        randomGuest = Random.Range(0f, 1f);
        randomRange = 1 / (float)Singleton.Instance.ableWorkCount;

        for (int i = 0; i < guest.Length; i++)
        {
            if (guest[i].GetComponent<guestCon>().ableWork == false)
                rangeCount += 1;
            // Days past the end of the table reuse its last row.
            if (sushiRepertory.inDex_Phase.Count > Singleton.Instance.inGameDay)
            {
                if (rangeCount * randomRange < randomGuest && randomGuest <= (rangeCount + 1) * randomRange)
                {
                    guest[i].SetActive(true);
                    enterGuestSound();
                    for (int j = 0; j < 10; j++)
                    {
                        guest[i].GetComponent<guestCon>().openSushi[j] = sushiRepertory.inDex_Phase[Singleton.Instance.inGameDay].sushiPro[j];
                    }
                    guest[i].GetComponent<guestCon>().ableWork = true;
                    // Lowering ableWorkCount keeps the slice width matched to the number of idle
                    // guests on the next call.
                    Singleton.Instance.ableWorkCount -= 1;
                    break;
                }
            }
            else
            {
                if (rangeCount * randomRange < randomGuest && randomGuest <= (rangeCount + 1) * randomRange)
                {
                    guest[i].SetActive(true);
                    enterGuestSound();
                    for (int j = 0; j < 10; j++)
                    {
                        guest[i].GetComponent<guestCon>().openSushi[j] = sushiRepertory.inDex_Phase[sushiRepertory.inDex_Phase.Count - 1].sushiPro[j];
                    }
                    guest[i].GetComponent<guestCon>().ableWork = true;
                    Singleton.Instance.ableWorkCount -= 1;
                    break;
                }
            }
        }
        // Reset so the next call counts idle guests from the start again.
        rangeCount = -1;
    }

    void ChureCon()
    {
        // ChureOn is a one-shot request and is cleared after it has been passed on.
        if (Singleton.Instance.ChureOn == true)
        {
            for (int i = 0; i < guest.Length; i++)
            {
                if (guest[i].activeSelf)
                {
                    guest[i].GetComponent<guestCon>().ChureOn = true;
                }
            }
            chureOnSound();
            Singleton.Instance.ChureOn = false;
        }
    }

    public void enterGuestSound()
    {
        if (Singleton.Instance.soundOnOff == true)
        {
            // PlayOneShot plays over any clip already sounding instead of cutting it off.
            GuestBgm.clip = enterGeustSound;
            GuestBgm.PlayOneShot(GuestBgm.clip);
        }
    }

    public void chureOnSound()
    {
        if (Singleton.Instance.soundOnOff == true)
        {
            GuestBgm.clip = chureSound;
            GuestBgm.PlayOneShot(GuestBgm.clip);
        }
    }
}
