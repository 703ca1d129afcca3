/*
 * Holds the item settings and every recipe in one shared component, and indexes the settings by
 * type once on Awake for lookups elsewhere.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ItemsSetup : MonoBehaviour
{
  private static ItemsSetup _instance;
  public static ItemsSetup Instance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType<ItemsSetup>();
      }
      return _instance;
    }
  }
  public List<ItemStats> items;
  public List<CraftingRecipe> recipes;
  public Dictionary<ItemType, ItemStats> itemsDictionary;

  void Awake ()
  {
    // ToDictionary throws on a duplicate type, and this must run before RecipeDetails.Set reads
    // itemsDictionary.
    itemsDictionary = items.ToDictionary (stats => stats.type);
  }
}
