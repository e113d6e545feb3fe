/// <summary>
/// A chef's face index and body colour.
/// </summary>
[System.Serializable]
public class inDex_Master
{
    public int IdNum;
    public int color;
}
