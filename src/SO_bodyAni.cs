/*
 * Body animator controllers, indexed by a chef's color value.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class SO_bodyAni : ScriptableObject
{
    public List<RuntimeAnimatorController> bAni = new List<RuntimeAnimatorController>();
}
