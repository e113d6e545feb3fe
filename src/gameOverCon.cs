/*
 * On enable, writes the final day count and collected in-game money into the game-over texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameOverCon : MonoBehaviour
{
    public Text nowRecord;
    public Text nowGold;


    void OnEnable()
    {
        nowRecord.text = "총 " + Singleton.Instance.inGameDay + " 일 영업했다냥!";
        nowGold.text = Singleton.Instance.inGameMoney + " 모았다냥!";
    }
}
