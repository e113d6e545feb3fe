/*
 * Relays animation events to shared Singleton flags and the linked gameDirectorCon, including
 * routing to the main screen after a blackout.
 */
using UnityEngine;

public class animationEvent : MonoBehaviour
{
	public gameDirectorCon gameDirect;

	public void beltRotate()
	{
		Singleton.Instance.beltRotationOn = true;
	}

	public void blackOutDone()
	{
		Singleton.Instance.GameStart = true;
	}

	public void blackOutDone2()
	{
		// A gauge of 1 or more means game over; lower values return home from pause.
		if (Singleton.Instance.angryGauge >= 1f)
		{
			int num;
			if (!gameDirect.watchRewardAd)
			{
				// Adds round earnings to the saved total, e.g. 300 + 50 stores 350.
				num = PlayerPrefs.GetInt("goldMoney") + Singleton.Instance.inGameMoney;
				PlayerPrefs.SetInt("goldMoney", num);
				Singleton.Instance.mainGoldDiaUpdate = true;
				gameDirect.Event_gameOver_GoMain();
			}
			else
			{
				gameDirect.Event_gameOver_GoMainWithAd();
			}
		}
		else
		{
			gameDirect.Event_PauseToHome();
		}
	}

	public void OffObject()
	{
		if (gameDirect.watchRewardAd)
		{
			gameDirect.watchRewardAd = false;
		}
		this.gameObject.SetActive(false);
	}

	public void Event_MainToGmae()
	{
		gameDirect.Event_MainToGmae();
	}

	public void stopAniWeekReward()
	{
		// Freezes time-scaled updates; nothing here resets it.
		Time.timeScale = 0f;
	}
}
