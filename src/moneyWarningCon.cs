using UnityEngine;

/// <summary>
/// Pop-in warning: scale follows sin for the first 0.2 s, then it waits until 1.2 s and hides.
/// </summary>
public class moneyWarningCon : MonoBehaviour
{

    private float wavePhase;
    public soundCon warningSound;

    private void OnEnable()
    {
        this.transform.localScale = new Vector3(0, 0, 0);
        warningSound.warningBgm();
        //소리
    }

    // Update is called once per frame
    void Update()
    {
        wavePhase += 10f * Time.deltaTime;
        if (wavePhase < 2f)
        {
            this.transform.localScale = new Vector3(Mathf.Sin(wavePhase), Mathf.Sin(wavePhase), 1);
        }

        // Resetting wavePhase here lets the next OnEnable replay from zero.
        if (wavePhase > 12)
        {
            wavePhase = 0;
            this.gameObject.SetActive(false);
        }
    }
}
