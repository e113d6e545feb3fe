using System.Collections.Generic;

/// <summary>
/// Chefs' names and stories in Korean, from Resources/MasterLang.
/// </summary>
[System.Serializable]
public class Class_MasterLang
{
    public List<lang_ko> lang_ko = new List<lang_ko>();
}
