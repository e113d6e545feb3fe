/*
 * Slot sprites for open and blocked states, plus recipe sprites indexed by recipe number.
 */
using UnityEngine;

[CreateAssetMenu]
public class SO_bSushiImage : ScriptableObject
{
    public Sprite bPlus;
    public Sprite bBlock;
    public Sprite pQuestion;

    public Sprite[] sushiBimage = new Sprite[10];
}
