using UnityEngine;

/// <summary>
/// Loads the game data into Singleton before any Start, and keeps the chefs' values (Lock, Inven,
/// speed) in PlayerPrefs across starts.
/// </summary>
public class DataCon : MonoBehaviour
{
    void Awake()
    {
        Singleton.Instance.List_inGamePhase = JsonUtility.FromJson<Class_Phase>(Resources.Load<TextAsset>("Phase").text);
        Singleton.Instance.List_MaIdList = JsonUtility.FromJson<Class_MasterId>(Resources.Load<TextAsset>("MasterId").text);
        Singleton.Instance.List_MaLang = JsonUtility.FromJson<Class_MasterLang>(Resources.Load<TextAsset>("MasterLang").text);

        // Saved values, once there are any, replace the defaults.
        string values = PlayerPrefs.HasKey("masterValue") ? PlayerPrefs.GetString("masterValue") : Resources.Load<TextAsset>("MasterValue").text;
        Singleton.Instance.List_MaValue = JsonUtility.FromJson<Class_MasterValue>(values);
    }

    public void exitMasterCollect()
    {
        PlayerPrefs.SetString("masterValue", JsonUtility.ToJson(Singleton.Instance.List_MaValue));
        PlayerPrefs.Save();
    }
}
