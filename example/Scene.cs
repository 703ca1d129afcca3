using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the editor's part: lays out the scene and its prefabs, then sends Awake, OnEnable and Start.
/// </summary>
public static class Scene
{
  static GameObject root;

  public static void Load (params int[] gathered)
  {
    if (root != null) {
      Object.Destroy (root);
    }
    root = new GameObject ("Scene");
    ItemsSetup setup = Add<ItemsSetup> (root, "ItemsSetup");
    setup.items = Enum.GetValues<ItemType> ().Select (t => new ItemStats { type = t, itemName = t.ToString (), inventoryItemSprite = new Sprite { name = t.ToString () }, showCount = true }).ToList ();
    setup.recipes = new List<CraftingRecipe> {
      Recipe (CraftingType.Hands, ItemType.HealthPotion, (ItemType.Herb, 3), (ItemType.Water, 1)),
      Recipe (CraftingType.Hands, ItemType.Herb, (ItemType.Water, 2)),
      Recipe (CraftingType.Campfire, ItemType.Water, (ItemType.Herb, 1))
    };
    GameController game = Add<GameController> (root, "GameController");
    game.playerData = new PlayerData { counterGathered = gathered };
    game.CraftingPossible = CraftingType.Hands;
    InventoryItem item = Add<InventoryItem> (root, "Item");
    Add<Image> (item.gameObject, "Icon");
    Add<InventoryBackpack> (root, "Backpack").itemPrefab = item.gameObject;
    RecipeItem recipe = Add<RecipeItem> (root, "Recipe");
    recipe.text = recipe.gameObject.AddComponent<Text> ();
    recipe.button = recipe.gameObject.AddComponent<Button> ();
    RecipesWindow window = Add<RecipesWindow> (root, "RecipesWindow");
    window.recipeItemPrefab = recipe.gameObject;
    window.recipesGridTrf = Add<Transform> (window.gameObject, "Grid");
    window.recipeItems = new List<RecipeItem> ();
    RecipeDetails details = Add<RecipeDetails> (root, "RecipeDetails");
    details.text = details.gameObject.AddComponent<Text> ();
    Add<ButtonYouTube> (root, "ButtonYouTube");
    Add<LootItem> (root, "Loot");
    root.BroadcastMessage ("Awake");
    root.BroadcastMessage ("OnEnable");
    root.BroadcastMessage ("Start");
  }

  static T Add<T> (GameObject parent, string name) where T : Component, new ()
  {
    GameObject obj = new GameObject (name);
    obj.transform.SetParent (parent.transform, false);
    return obj.GetComponent<T> () ?? obj.AddComponent<T> ();
  }

  static CraftingRecipe Recipe (CraftingType type, ItemType result, params (ItemType type, int count)[] ingredients)
  {
    return new CraftingRecipe { Type = type, result = result, ingredients = ingredients.Select (i => new CraftingIngredient { type = i.type, count = i.count }).ToList () };
  }

  static void Main (string[] args)
  {
    Load (args.Length > 0 ? args.Select (int.Parse).ToArray () : new[] { 0, 4, 1 });
    InventoryBackpack backpack = InventoryBackpack.Instance;
    RecipesWindow window = RecipesWindow.Instance;
    string Backpack () => string.Join (", ", backpack.items.Select (i => i.type + " " + i.count));
    backpack.UpdateItemsCount ();
    Console.WriteLine ("UpdateItemsCount, backpack: " + Backpack ());
    window.OpenCraft ();
    Console.WriteLine ("OpenCraft, rows: " + string.Join (", ", window.recipeItems.Select (r => r.text.text + (r.button.colors.normalColor == window.inactiveColor ? " (greyed)" : ""))));
    Console.WriteLine ("  details: " + RecipeDetails.Instance.text.text);
    window.recipeItems [1].ItemClick ();
    Console.WriteLine ("ItemClick on the second row, details: " + RecipeDetails.Instance.text.text);
    window.gameObject.BroadcastMessage ("OnEnable");
    Console.WriteLine ("Window reopened, details: " + RecipeDetails.Instance.text.text);
    backpack.RemoveItem (ItemType.Water);
    Console.WriteLine ("RemoveItem Water, backpack: " + Backpack ());
    Console.Write ("OpenUrlYouTube: ");
    Object.FindObjectOfType<ButtonYouTube> ().OpenUrlYouTube ();
    Console.WriteLine ("Loot tag: " + Object.FindObjectOfType<LootItem> ().tag);
  }
}
