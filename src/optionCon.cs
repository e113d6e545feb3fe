/*
 * Keeps the sound and tutorial toggles in step with PlayerPrefs. OnEnable copies the saved values
 * into the toggles, and the two handlers write each toggle's state back as 1 or 0. The sound
 * handler also sets Singleton.Instance.soundOnOff, which BoardCon2 checks before playing effects,
 * and mutes or unmutes mainBgm.
 */
using UnityEngine;
using UnityEngine.UI;

public class optionCon : MonoBehaviour
{
    public Toggle soundToggle;
    public Toggle tutorialToggle;
    public AudioSource mainBgm;

    void OnEnable()
    {
        // With no saved key the toggle keeps its current state; any saved value other than 1
        // counts as off.
        if (PlayerPrefs.HasKey("soundOnOff"))
        {
            if (PlayerPrefs.GetInt("soundOnOff") == 1)
            {
                soundToggle.isOn = true;
            }
            else
            {
                soundToggle.isOn = false;
            }
        }

        if (PlayerPrefs.HasKey("tutorialOnOff"))
        {
            if (PlayerPrefs.GetInt("tutorialOnOff") == 1)
            {
                tutorialToggle.isOn = true;
            }
            else
            {
                tutorialToggle.isOn = false;
            }
        }
    }
    public void tutorialToggleOnOff()
    {
        if (!tutorialToggle.isOn)
        {
            PlayerPrefs.SetInt("tutorialOnOff", 0);
        }
        else
        {
            PlayerPrefs.SetInt("tutorialOnOff", 1);
        }
    }

    public void soundToggleOnOff()
    {
        if (!soundToggle.isOn)
        {
            Singleton.Instance.soundOnOff = false;
            PlayerPrefs.SetInt("soundOnOff", 0);
            mainBgm.mute = true;
        }
        else
        {
            Singleton.Instance.soundOnOff = true;
            PlayerPrefs.SetInt("soundOnOff", 1);
            mainBgm.mute = false;
        }
    }
}
