/*
 * Two parallel seven-entry guest sprite arrays, bGuest and sGuest.
 */
using UnityEngine;

[CreateAssetMenu]
public class SO_guestImages : ScriptableObject
{
    public Sprite[] bGuest = new Sprite[7];
    public Sprite[] sGuest = new Sprite[7];
}
