using System.Collections.Generic;

/// <summary>
/// Chefs' values, from Resources/MasterValue or as saved by DataCon.
/// </summary>
[System.Serializable]
public class Class_MasterValue
{
    public List<masterValue> masterValue = new List<masterValue>();
}
