/// <summary>
/// A chef's open slots (Inven), cooking speed and lock. A class, so lists that share an entry see
/// its changes.
/// </summary>
[System.Serializable]
public class masterValue
{
    public int IdNum;
    public int Inven;
    public int speed;
    public bool Lock;
}
