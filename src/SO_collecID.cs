/*
 * Asset holding an id number and an update flag.
 */
using UnityEngine;

[CreateAssetMenu]
public class SO_collecID : ScriptableObject
{
    public int idNum;
    public bool doUpdate;
}
