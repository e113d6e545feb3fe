/*
 * Animates a heart that pops up and then flies toward a cat's head. For the first 0.5 s it grows
 * at 10 per second past 1.2, then shrinks back toward 1 while recording the offset to the head.
 * After that it moves along the recorded offset. Once it passes cutLine it sets minusAngry, which
 * BoardCon2 turns into a gauge decrease, and deactivates. OnDisable returns it to its start
 * position at zero scale and marks mealEnd for guestNum.
 */
using UnityEngine;

public class heartCon : MonoBehaviour
{
    public Camera mainCamera;
    public Transform catHead;

    private Vector3 direction;
    private Vector3 headP;

    private float speedAccel = 0.01f;
    private Vector3 baseP;

    private float distance;
    private float waitCount;
    private float cutLine;
    private bool aniCheck;
    public int guestNum;

    void Start()
    {
        baseP = this.transform.position;
        cutLine = mainCamera.ScreenToWorldPoint(catHead.transform.position).y;
    }

    // Update is called once per frame
    void Update()
    {
        if (waitCount < 0.5f)
        {
            waitCount += Time.deltaTime;

            if (this.transform.localScale.x < 1.2 && !aniCheck)
            {
                this.transform.localScale += new Vector3(10, 10, 10) * Time.deltaTime;

                if (this.transform.localScale.x > 1.2)
                {
                    aniCheck = true;
                }
            }

            if (this.transform.localScale.x > 1 && aniCheck)
            {
                this.transform.localScale -= new Vector3(10, 10, 10) * Time.deltaTime;

                headP = mainCamera.ScreenToWorldPoint(catHead.transform.position) - this.transform.position;
            }
        }
        else
        {
            distance = headP.magnitude;
            direction = headP / distance;

            // Speed is 1 / speedAccel, so 100 units per second at first. speedAccel drops by
            // 0.00005 per frame to its 0.001 floor, giving 1000 units per second after about 180
            // frames.
            this.transform.position += new Vector3(direction.x / speedAccel, direction.y / speedAccel) * Time.deltaTime;

            if (speedAccel > 0.001f)
            {
                 speedAccel -= 0.00005f;
            }

            if (this.transform.position.y > cutLine)
            {
                Singleton.Instance.minusAngry = true;
                this.gameObject.SetActive(false);
            }
        }
    }

    void OnDisable()
    {
        aniCheck = false;
        waitCount = 0;
        speedAccel = 0.01f;
        Singleton.Instance.mealEnd[guestNum] = true;
        this.transform.position = baseP;
        this.transform.localScale = new Vector3(0, 0, 0);
    }

}
