/*
 * Chef face sprites: question face, mFbase for portraits, mFwork for the working head.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class SO_mFsprite : ScriptableObject
{
    public Sprite questionFace;
    public List<Sprite> mFbase = new List<Sprite>();
    public List<Sprite> mFwork = new List<Sprite>();
}
