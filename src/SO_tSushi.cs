/*
 * Asset holding one list of sprites, tS.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class SO_tSushi : ScriptableObject
{
    public List<Sprite> tS = new List<Sprite>();
}
