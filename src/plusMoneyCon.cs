using UnityEngine;

/// <summary>
/// Floating money text that rises and fades, destroyed when invisible or when the game stops.
/// </summary>
public class plusMoneyCon : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        alpha = 3f;
    }

    private float alpha;
    // Update is called once per frame
    void Update()
    {
        this.transform.position += new Vector3(0f, 0.007f, 0f);
        this.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        // Alpha starts at 3, so it stays opaque about 29 frames and is gone after about 43;
        // frame-rate dependent.
        alpha -= 0.07f;

        if (this.GetComponent<SpriteRenderer>().color.a < 0 || Singleton.Instance.GameStart == false)
        {
            Destroy(this.gameObject);
        }

    }
}
