/*
 * Collection card: a click stores its MaId in the shared so_collecID, raises doUpdate for
 * MasterCollect.Update to redraw, and plays a click sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class MasterCollect_pannel : MonoBehaviour
{
    public Text invenText;
    public Text speedText;
    public Image potrait;
    public SO_collecID so_collecID;
    public int MaId;
    soundCon clickSound;

    void Start()
    {
        clickSound = GameObject.FindWithTag("soundDirector").GetComponent<soundCon>();
    }

    public void BClick_collectPannel()
    {
        so_collecID.idNum = MaId;
        so_collecID.doUpdate = true;
        clickSound.UIBclick3();
    }
}
