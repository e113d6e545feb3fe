using System.Collections.Generic;

/// <summary>
/// Menu rows per in-game day, from Resources/Phase.
/// </summary>
[System.Serializable]
public class Class_Phase
{
    public List<inDex_Phase> inDex_Phase = new List<inDex_Phase>();
}
