using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
  [Fact]
  public void YouTubeButtonWritesTheChannelAddress ()
  {
    Scene.Load (0, 4, 1);
    StringWriter output = new StringWriter ();
    Console.SetOut (output);
    Object.FindObjectOfType<ButtonYouTube> ().OpenUrlYouTube ();
    Assert.StartsWith ("https://www.youtube.com/channel/", output.ToString ());
  }

  [Fact]
  public void LootIsTaggedAfterStart ()
  {
    Scene.Load (0, 4, 1);
    Assert.Equal ("Loot", Object.FindObjectOfType<LootItem> ().tag);
  }

  [Fact]
  public void ItemClickAndReopeningShowTheRightDetails ()
  {
    Scene.Load (0, 4, 1);
    RecipesWindow window = RecipesWindow.Instance;
    window.OpenCraft ();
    window.recipeItems [1].ItemClick ();
    Assert.Equal ("Herb: 2 Water", RecipeDetails.Instance.text.text);
    window.gameObject.BroadcastMessage ("OnEnable");
    Assert.Equal ("HealthPotion: 3 Herb, 1 Water", RecipeDetails.Instance.text.text);
  }

  [Fact]
  public void SecondLoadFindsTheNewBackpack ()
  {
    Scene.Load (0, 4, 1);
    InventoryBackpack first = InventoryBackpack.Instance;
    Scene.Load (0, 4, 1);
    Assert.True (first == null);
    Assert.NotSame (first, InventoryBackpack.Instance);
    Assert.False (InventoryBackpack.Instance == null);
  }

  [Fact]
  public void UpdateItemsCountFollowsTheGatheredCounts ()
  {
    Scene.Load (2, 0, 1);
    InventoryBackpack backpack = InventoryBackpack.Instance;
    backpack.UpdateItemsCount ();
    InventoryItem potion = backpack.itemsDictionary [ItemType.HealthPotion];
    Assert.Equal (new[] { (ItemType.HealthPotion, 2), (ItemType.Water, 1) }, backpack.items.Select (i => (i.type, i.count)).OrderBy (i => i));
    GameController.Instance.playerData.counterGathered = new[] { 0, 5, 1 };
    backpack.UpdateItemsCount ();
    Assert.Equal (new[] { (ItemType.Herb, 5), (ItemType.Water, 1) }, backpack.items.Select (i => (i.type, i.count)).OrderBy (i => i));
    Assert.True (potion == null);
  }
}
