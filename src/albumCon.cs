/*
 * On enable, fills three photo slots with the head and body sprites of the cats indexed by
 * Singleton.Instance.linCat.
 */
using UnityEngine;

public class albumCon : MonoBehaviour
{
    public SpriteRenderer[] phtoMhead = new SpriteRenderer[3];
    public SpriteRenderer[] phtoMbody = new SpriteRenderer[3];

    public SO_mFsprite so_mFsprite;
    public SO_mBsprite so_mBsprite;

    private int bodyNum;

    void OnEnable()
    {
        for (int i = 0; i < 3; i++)
        {
            phtoMhead[i].sprite = so_mFsprite.mFbase[Singleton.Instance.linCat[i]];
            // The body sprite index is the color field of that cat's master list entry.
            bodyNum = Singleton.Instance.List_MaIdList.masterIndex[Singleton.Instance.linCat[i]].color;
            phtoMbody[i].sprite = so_mBsprite.mBsprite[bodyNum];

        }
    }
}
