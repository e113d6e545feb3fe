/// <summary>
/// A chef's name and story, one entry of Class_MasterLang's lang_ko list.
/// </summary>
[System.Serializable]
public class lang_ko
{
    public string name;
    public string Story;
}
