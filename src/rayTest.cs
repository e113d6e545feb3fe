using UnityEngine;

/// <summary>
/// Moves a tenth of a unit per frame toward the cat head, so speed depends on frame rate.
/// </summary>
public class rayTest : MonoBehaviour
{
    public Camera mainCamera;
    public Transform catHead;

    private Vector3 direction;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Zero distance would make the direction NaN.
        Vector3 toHead = mainCamera.ScreenToWorldPoint(catHead.transform.position) - this.transform.position;

        float distance = toHead.magnitude;

        direction = toHead / distance;

        this.transform.position += new Vector3(direction.x / 10, direction.y / 10);
    }
}
