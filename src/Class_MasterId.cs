using System.Collections.Generic;

/// <summary>
/// Chefs' sprite indexes, from Resources/MasterId.
/// </summary>
[System.Serializable]
public class Class_MasterId
{
    public List<inDex_Master> masterIndex = new List<inDex_Master>();
}
