/*
 * Builds a small scene in code and drives the crafting and inventory scripts from the console.
 * Load tears down any previous root and creates one child object per component, wiring its fields
 * by hand. It then broadcasts Awake, OnEnable and Start down the whole tree, in that order. Main
 * loads with gathered counts taken from the arguments, calls backpack and recipe window methods,
 * and prints the resulting text after each step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static CraftingType;
using static ItemType;
using Object = UnityEngine.Object;

// The editor's part: lays out the scene and prefabs, then sends Awake, OnEnable and Start.
public static class Scene
{
  static GameObject root;

  public static void Load (params int[] gathered)
  {
    // Destroying the old root makes its components compare equal to null, so cached Instance
    // lookups find the new scene's objects instead.
    if (root != null) {
      Object.Destroy (root);
    }
    root = new GameObject ("Scene");
    ItemsSetup setup = Add<ItemsSetup> (root, "ItemsSetup");
    // One ItemStats per ItemType, with the name and sprite name set to the enum name, so every
    // lookup by type succeeds.
    setup.items = Enum.GetValues<ItemType> ().Select (t => new ItemStats { type = t, itemName = t + "", inventoryItemSprite = new Sprite { name = t + "" } }).ToList ();
    // Row indices in the recipe window follow this order; for example, row 2 is the Herb recipe
    // made from 2 Water.
    setup.recipes = new List<CraftingRecipe> { Recipe (Hands, HealthPotion, (Herb, 3), (Water, 1)), Recipe (Hands, Herb, (Water, 2)), Recipe (Campfire, Water, (Herb, 1)) };
    GameController game = Add<GameController> (root, "GameController");
    game.playerData = new PlayerData { counterGathered = gathered };
    game.CraftingPossible = Hands;
    InventoryItem item = Add<InventoryItem> (root, "Item");
    item.gameObject.AddComponent<Image> ();
    // The item keeps an Image of its own plus an Icon child, so GetComponentsInChildren<Image>
    // gives the icon at index 1.
    Add<Image> (item.gameObject, "Icon");
    Add<InventoryBackpack> (root, "Backpack").itemPrefab = item.gameObject;
    RecipeItem recipe = Add<RecipeItem> (root, "Recipe");
    recipe.text = recipe.gameObject.AddComponent<Text> ();
    recipe.button = recipe.gameObject.AddComponent<Button> ();
    RecipesWindow window = Add<RecipesWindow> (root, "RecipesWindow");
    window.recipeItemPrefab = recipe.gameObject;
    window.recipesGridTrf = Add<Transform> (window.gameObject, "Grid");
    window.recipeItems = new List<RecipeItem> ();
    Add<RecipeDetails> (root, "RecipeDetails").text = Add<Text> (root, "Text");
    Add<ButtonYouTube> (root, "ButtonYouTube");
    Add<LootItem> (root, "Loot");
    // Every Awake call finishes before any OnEnable, so ItemsSetup's dictionary is built before
    // OnEnable or Start handlers run.
    root.BroadcastMessage ("Awake");
    root.BroadcastMessage ("OnEnable");
    root.BroadcastMessage ("Start");
  }

  static T Add<T> (GameObject parent, string name) where T : Component, new ()
  {
    GameObject obj = new GameObject (name);
    obj.transform.SetParent (parent.transform, false);
    // A new GameObject already carries a Transform, so Add<Transform> returns that one rather than
    // adding a second.
    return obj.GetComponent<T> () ?? obj.AddComponent<T> ();
  }

  static CraftingRecipe Recipe (CraftingType type, ItemType result, params (ItemType, int)[] ingredients) => new CraftingRecipe { Type = type, result = result, ingredients = ingredients.Select (i => new CraftingIngredient { type = i.Item1, count = i.Item2 }).ToList () };

  static void Main (string[] args)
  {
    // With no arguments, the counts are 0 HealthPotion, 4 Herb and 1 Water; a non-numeric argument
    // makes int.Parse throw.
    Load (args.Length > 0 ? args.Select (int.Parse).ToArray () : new[] { 0, 4, 1 });
    InventoryBackpack backpack = InventoryBackpack.Instance;
    RecipesWindow window = RecipesWindow.Instance;
    string Backpack () => string.Join (", ", backpack.items.Select (i => i.type + " " + i.count));
    string Details () => RecipeDetails.Instance.text.text;
    backpack.UpdateItemsCount ();
    Console.WriteLine ("UpdateItemsCount: " + Backpack ());
    window.OpenCraft ();
    Console.WriteLine ("OpenCraft: " + string.Join (", ", window.recipeItems.Select (r => r.text.text + (r.button.colors.normalColor == window.inactiveColor ? " (greyed)" : ""))) + "; " + Details ());
    window.recipeItems [1].ItemClick ();
    Console.WriteLine ("ItemClick on row 2: " + Details ());
    window.gameObject.BroadcastMessage ("OnEnable");
    Console.WriteLine ("Reopened: " + Details ());
    backpack.RemoveItem (Water);
    Console.WriteLine ("RemoveItem Water: " + Backpack ());
    Console.Write ("OpenUrlYouTube: ");
    Object.FindObjectOfType<ButtonYouTube> ().OpenUrlYouTube ();
    Console.WriteLine ("Loot tag: " + Object.FindObjectOfType<LootItem> ().tag);
  }
}
