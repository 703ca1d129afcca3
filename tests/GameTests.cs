/*
 * Checks the crafting and inventory scripts against scenes built by Scene.Load. Each test reloads
 * its own scene, so the destroyed previous root cannot leak into lookups. The helpers read the
 * backpack contents, sorted by type, and the recipe details text.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static ItemType;
using Object = UnityEngine.Object;

public class GameTests
{
  /// <summary>
  /// Runs UpdateItemsCount once so the backpack reflects the gathered counts before any assertions.
  /// </summary>
  static InventoryBackpack Load (params int[] gathered)
  {
    Scene.Load (gathered);
    InventoryBackpack.Instance.UpdateItemsCount ();
    return InventoryBackpack.Instance;
  }

  /// <summary>
  /// Sorting by type keeps the string stable regardless of dictionary order; an empty backpack
  /// gives "".
  /// </summary>
  static string Shown () => string.Join (", ", InventoryBackpack.Instance.items.OrderBy (i => i.type).Select (i => i.type + " " + i.count));

  static string Details () => RecipeDetails.Instance.text.text;

  [Fact]
  public void YouTubeButtonWritesTheChannelAddress ()
  {
    Load (0, 4, 1);
    var output = new System.IO.StringWriter ();
    // The stub's OpenURL writes to the console, so the capture holds the URL.
    Console.SetOut (output);
    Object.FindObjectOfType<ButtonYouTube> ().OpenUrlYouTube ();
    Assert.StartsWith ("https://www.youtube.com/channel/", output.ToString ());
  }

  [Fact]
  public void LootIsTaggedAfterStart ()
  {
    Load (0, 4, 1);
    Assert.Equal ("Loot", Object.FindObjectOfType<LootItem> ().tag);
  }

  [Fact]
  public void RemoveItemTakesOneUnitAndIgnoresOtherItems ()
  {
    InventoryBackpack backpack = Load (0, 2, 0);
    InventoryItem herb = backpack.itemsDictionary [Herb];
    // This item is not in itemsDictionary; removing it leaves the herb count at 2, which the later
    // "Herb 1" proves.
    InventoryItem other = backpack.InstantiateItem (Herb);
    Assert.Equal ("Herb", other.GetComponentsInChildren<Image> ()[1].sprite.name);
    backpack.RemoveItem (other);
    backpack.RemoveItem (herb);
    Assert.Equal ("Herb 1", Shown ());
    backpack.RemoveItem (herb);
    Assert.Equal ("", Shown ());
    // After the last unit is removed, the entry is destroyed and compares equal to null.
    Assert.True (herb == null);
  }

  [Fact]
  public void OpenCraftListsTheCurrentTypeAndGreysWhatCannotBePaid ()
  {
    // With 4 Herb and 1 Water, HealthPotion (3 Herb, 1 Water) is affordable but Herb (2 Water) is
    // not; with 0 Water, neither is. Campfire's Water recipe is not listed because
    // CraftingPossible is Hands.
    foreach (var (water, rows) in new[] { (1, "HealthPotion, Herb greyed"), (0, "HealthPotion greyed, Herb greyed") }) {
      Load (0, 4, water);
      RecipesWindow window = RecipesWindow.Instance;
      window.OpenCraft ();
      Assert.Equal (rows, string.Join (", ", window.recipeItems.Select (r => r.text.text + (r.button.colors.normalColor == Color.gray ? " greyed" : ""))));
      Assert.Equal ("HealthPotion: 3 Herb, 1 Water", Details ());
    }
    // With no recipes left, OpenCraft builds no rows.
    ItemsSetup.Instance.recipes.Clear ();
    RecipesWindow.Instance.OpenCraft ();
    Assert.Empty (RecipesWindow.Instance.recipeItems);
  }

  [Fact]
  public void ItemClickAndReopeningShowTheRightDetails ()
  {
    Load (0, 4, 1);
    RecipesWindow window = RecipesWindow.Instance;
    window.OpenCraft ();
    // Row index 1 is the Herb recipe; re-sending OnEnable resets the details to the first recipe.
    window.recipeItems [1].ItemClick ();
    Assert.Equal ("Herb: 2 Water", Details ());
    window.gameObject.BroadcastMessage ("OnEnable");
    Assert.Equal ("HealthPotion: 3 Herb, 1 Water", Details ());
  }

  [Fact]
  public void UpdateItemsCountFollowsTheGatheredCounts ()
  {
    InventoryItem potion = Load (2, 0, 1).itemsDictionary [HealthPotion];
    Assert.Equal ("HealthPotion 2, Water 1", Shown ());
    // With HealthPotion now 0, its entry leaves the backpack and is destroyed.
    GameController.Instance.playerData.counterGathered = new[] { 0, 5, 1 };
    InventoryBackpack.Instance.UpdateItemsCount ();
    Assert.Equal ("Herb 5, Water 1", Shown ());
    Assert.True (potion == null);
  }
}
