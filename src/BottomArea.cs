using UnityEngine;

/// <summary>
/// The bottom of the game screen: the recipe panel shows over the chef lines and hides again. The
/// lines stay enabled, since enabling them resets what they learned.
/// </summary>
public class BottomArea : MonoBehaviour
{
    public GameObject recipePanel;

    public void bClick_ChangeBottomTo_MasterRecipe()
    {
        recipePanel.SetActive(true);
    }

    public void bClicik_ChangeBottomTo_MasterList()
    {
        recipePanel.SetActive(false);
    }
}
