/*
 * Lets the player spend in-game money to learn a recipe. RecipeUpdate deducts a cost of 10,
 * records the chosen recipe index in Singleton and returns the bottom area to the master list.
 * Pressing Escape returns there without buying.
 */
using UnityEngine;

public class RecipeCon : MonoBehaviour
{
    private int RecipeCost;

    public BottomArea BottomAreaCon;
    public GameObject moneyWarning;
    // Start is called before the first frame update
    void Start()
    {
        RecipeCost = 10;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BottomAreaCon.bClicik_ChangeBottomTo_MasterList();
        }
    }

    public void RecipeUpdate(int rNum)
    {
        // Money equal to the cost is enough. Otherwise only the warning is shown and nothing is
        // deducted.
        if (Singleton.Instance.inGameMoney >= RecipeCost)
        {
            Singleton.Instance.inGameMoney -= RecipeCost;
            Singleton.Instance.LearnRecipeDone = true;
            Singleton.Instance.LearnDo_RecipeListNum = rNum;
            BottomAreaCon.bClicik_ChangeBottomTo_MasterList();
        }
        else
        {
            moneyWarning.SetActive(true);
        }
    }

    public void bClick_recipe0(int rNum)
    {             
        RecipeUpdate(rNum);
    }
}
