/// <summary>
/// One day's row: ten menu indexes, each 0 to 9.
/// </summary>
[System.Serializable]
public class inDex_Phase
{
    public int[] sushiPro = new int[10];
}
