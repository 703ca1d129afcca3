/*
 * One row of the recipe list: holds a recipe and, when clicked, sends it to the shared
 * RecipeDetails panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecipeItem : MonoBehaviour
{
  public CraftingRecipe craftingRecipe;
  public Text text;
  public Button button;

  public void UpdateText (string itemName)
  {
    text.text = itemName;
  }

  public void ItemClick ()
  {
    RecipeDetails.Instance.Set (craftingRecipe);
  }
}
