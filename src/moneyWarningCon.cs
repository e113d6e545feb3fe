using UnityEngine;

/// <summary>
/// Pop-in warning: scale follows sin for the first 0.2 s, then it waits until 1.2 s and hides.
/// </summary>
public class moneyWarningCon : MonoBehaviour
{

    private float wave1;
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
        wave1 += 10f * Time.deltaTime;
        if (wave1 < 2f)
        {
            this.transform.localScale = new Vector3((float)Mathf.Sin(wave1), (float)Mathf.Sin(wave1), 1);
        }

        // Resetting wave1 here lets the next OnEnable replay from zero.
        if (wave1 > 12)
        {
            wave1 = 0;
            this.gameObject.SetActive(false);
        }
    }
}
