/*
 * Lists the crafting recipes of the current crafting type as buttons and tints each one by whether
 * the backpack holds enough of its ingredients. OpenCraft rebuilds the list and shows the first
 * recipe in RecipeDetails, while OnEnable clicks the first entry and refreshes the tints.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class RecipesWindow : MonoBehaviour
{
  private static RecipesWindow _instance;
  public static RecipesWindow Instance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType<RecipesWindow>();
      }
      return _instance;
    }
  }
  public GameObject recipeItemPrefab;
  public Transform recipesGridTrf;
  public List<RecipeItem> recipeItems;
  public Color activeColor = Color.white;
  public Color inactiveColor = Color.gray;
  private bool isStarted;
  private bool isInitialized;

  void Start ()
  {
    isStarted = true;
  }

  void OnEnable ()
  {
    // On the first enable Start has not run yet, so this flag is set only on a later enable.
    if (!isInitialized && isStarted) {
      isInitialized = true;
    }
    if (recipeItems != null && recipeItems.Count > 0) {
      recipeItems.First ().ItemClick ();
    }
    UpdateAvailability ();
  }

  public void OpenCraft ()
  {
    // Old buttons are destroyed before the list is replaced, so reopening the window does not
    // stack duplicates.
    foreach (RecipeItem ri in recipeItems) {
      Destroy (ri.gameObject);
    }
    recipeItems = new List<RecipeItem> ();
    foreach (CraftingRecipe crafting in ItemsSetup.Instance.recipes) {
      if (crafting.Type == GameController.Instance.CraftingPossible) {
        RecipeItem recipeItem = Instantiate (recipeItemPrefab).GetComponent<RecipeItem> ();
        recipeItem.craftingRecipe = crafting;
        recipeItem.transform.SetParent (recipesGridTrf, false);
        recipeItem.text.text = ItemsSetup.Instance.itemsDictionary [crafting.result].itemName;
        recipeItem.name = recipeItem.text.text + recipeItem.name;
        recipeItem.UpdateText (ItemsSetup.Instance.itemsDictionary [crafting.result].itemName);
        recipeItems.Add (recipeItem);
      }
    }
    UpdateAvailability ();
    if (recipeItems.Count > 0) {
      RecipeDetails.Instance.Set (recipeItems [0].craftingRecipe);
    }
  }

  public void UpdateAvailability ()
  {
    foreach (RecipeItem recipeItem in recipeItems) {
      bool available = true;
      foreach (CraftingIngredient ingredient in recipeItem.craftingRecipe.ingredients) {
        // A recipe that needs 3 of a type is unavailable when the backpack has only 2 of it, or
        // none at all.
        if (!InventoryBackpack.Instance.itemsDictionary.ContainsKey (ingredient.type) || ingredient.count > InventoryBackpack.Instance.itemsDictionary [ingredient.type].count) {
          available = false;
          break;
        }
      }
      // ColorBlock is a struct, so it is copied, edited and assigned back; the highlighted colour
      // matches the normal one so that hovering keeps the availability tint.
      ColorBlock cb = recipeItem.button.colors;
      cb.normalColor = available ? activeColor : inactiveColor;
      cb.highlightedColor = cb.normalColor;
      recipeItem.button.colors = cb;
    }
  }
}
