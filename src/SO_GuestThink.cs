/*
 * Guest balloon sprites (heart, exclamation, two five-entry sets) and four emotion sprites.
 */
using UnityEngine;

[CreateAssetMenu]
public class SO_GuestThink : ScriptableObject
{
    public Sprite ballonHeart;
    public Sprite ballonExclamation;
    public Sprite[] ballonS = new Sprite[5];
    public Sprite[] ballonD = new Sprite[5];
    public Sprite[] guestEmotion = new Sprite[4];
}
