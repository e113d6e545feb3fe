/*
 * Plays UI sound effects through this object's AudioSource and loads the sound setting into
 * Singleton.soundOnOff at Start. Each play method skips playback when sound is off. Otherwise it
 * assigns its clip and plays it as a one-shot, so audioSource.clip ends up holding the last sound
 * played. audioSource is fetched in Start, so the play methods depend on Start having run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class soundCon : MonoBehaviour
{


    public Image mainSoundButton;


    private AudioSource audioSource;

    
    public AudioClip uiBtnClick1;
    public AudioClip uiBtnClick2;
    public AudioClip uiBtnClick3;
    public AudioClip upgrade;
    public AudioClip backBtnClick;
    public AudioClip coin;
    public AudioClip GameOver;
    public AudioClip heart;
    public AudioClip moneyWarning;

    // Start is called before the first frame update
    void Start()
    {
        // Cached here; every play method below uses this reference.
        audioSource = this.GetComponent<AudioSource>();
        // Without a saved key sound is on, as mainCavasCon treats it.
        if (PlayerPrefs.HasKey("soundOnOff"))
        {
            // A stored 1 means on; any other stored value turns sound off.
            if (PlayerPrefs.GetInt("soundOnOff") == 1)
            {
                Singleton.Instance.soundOnOff = true;
                
            }
            else
            {
                Singleton.Instance.soundOnOff = false;
            }

        }
        else
        {
            Singleton.Instance.soundOnOff = true;
        }

    }

    /// <summary>
    /// Same pattern in every play method: check soundOnOff, set the clip, then play it as a
    /// one-shot.
    /// </summary>
    public void UIBclick1()
    {
        if (Singleton.Instance.soundOnOff == true)
        {
            audioSource.clip = uiBtnClick1;
            audioSource.PlayOneShot(audioSource.clip);
        }

    }

    public void UIBclick2()
    {
        if (Singleton.Instance.soundOnOff == true)
        {
            audioSource.clip = uiBtnClick2;
            audioSource.PlayOneShot(audioSource.clip);
        }

    }

    public void UIBclick3()
    {
        if (Singleton.Instance.soundOnOff == true)
        {
            audioSource.clip = uiBtnClick3;
            audioSource.PlayOneShot(audioSource.clip);
        }

    }

    public void UIbackBtnClick()
    {
        if (Singleton.Instance.soundOnOff == true)
        {
            audioSource.clip = backBtnClick;
            audioSource.PlayOneShot(audioSource.clip);
        }
    }

    public void UIBtnUpgrade()
    {
        if (Singleton.Instance.soundOnOff == true)
        {
            audioSource.clip = upgrade;
            audioSource.PlayOneShot(audioSource.clip);
        }
    }

    /// <summary>
    /// Called from moneyWarningCon.OnEnable each time the warning pops up.
    /// </summary>
    public void warningBgm()
    {
        if (Singleton.Instance.soundOnOff == true)
        {
            audioSource.clip = moneyWarning;
            audioSource.PlayOneShot(audioSource.clip);
        }
    }
}
