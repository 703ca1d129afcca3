/*
 * Shows one recipe as text, built from the item names in ItemsSetup.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RecipeDetails : MonoBehaviour
{
  private static RecipeDetails _instance;
  public static RecipeDetails Instance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType<RecipeDetails>();
      }
      return _instance;
    }
  }
  public Text text;

  public void Set (CraftingRecipe recipe)
  {
    ItemsSetup setup = ItemsSetup.Instance;
    // For example, HealthPotion from 3 Herb and 1 Water gives "HealthPotion: 3 Herb, 1 Water". A
    // type missing from the dictionary throws KeyNotFoundException.
    text.text = setup.itemsDictionary [recipe.result].itemName + ": " + string.Join (", ", recipe.ingredients.Select (i => i.count + " " + setup.itemsDictionary [i.type].itemName));
  }
}
