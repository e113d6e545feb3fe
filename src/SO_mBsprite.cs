/*
 * A question sprite and a list of sprites named mBsprite.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class SO_mBsprite : ScriptableObject
{
    public Sprite questionB;
    public List<Sprite> mBsprite = new List<Sprite>();
}
