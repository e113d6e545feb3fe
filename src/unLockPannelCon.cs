/*
 * Holds references for a chef unlock popup: head and body images, name text, animator, eight sushi
 * images and sprite assets. OnEnable calls doUpdate, whose body is empty here. count is
 * incremented both by the Escape key in Update and by bClick_masterUnlockBack.
 */
using UnityEngine;
using UnityEngine.UI;
public class unLockPannelCon : MonoBehaviour
{

    public Image head;
    public Image body;

    public Text name;
    public Animator popupAnimator;

    private inDex_Master MaId;

    public Image[] sushiImage = new Image[8];

    public SO_bSushiImage SO_bPanel;

    public SO_mFsprite so_mFstprite;
    public SO_mBsprite so_mBsprite;

    private int count = 0;

    private void OnEnable()
    {
        doUpdate();
    }

    // Update is called once per frame
    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            count++;
        }
    }


    //--------------------------------
    public void bClick_masterUnlockBack()
    {
        count++;
    }
    //-------------------------------


    public void doUpdate()
    {

    }
}
