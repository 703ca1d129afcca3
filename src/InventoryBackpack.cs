/*
 * Keeps the backpack's item buttons in step with the player's gathered counters. UpdateItemsCount
 * compares GameController.Instance.playerData.counterGathered with the items already shown, then
 * calls UpdateItemCount for each type that is missing or whose count differs. UpdateItemCount then
 * changes an existing entry, removes and destroys it at zero or below, or builds a new one from
 * the prefab and the ItemsSetup stats. RemoveItem takes away one unit at a time and destroys the
 * entry when its last unit goes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class InventoryBackpack : InventoryPanel
{
  private static InventoryBackpack _instance;
  /// <summary>
  /// Found lazily with FindObjectOfType and then cached; while no backpack exists it stays null,
  /// and the search repeats on each access.
  /// </summary>
  public static InventoryBackpack Instance {
    get {
      if (_instance == null) {
        _instance = FindObjectOfType<InventoryBackpack>();
      }
      return _instance;
    }
  }
  public GameObject itemPrefab;

  public override void OnDrop (PointerEventData eventData)
  {

  }

  public override void AddItem (InventoryItem incomingItem)
  {
  }

  public override void RemoveItem (InventoryItem item)
  {
    // Items that belong to another inventory are ignored.
    if (item.parentInventory == this) {
      RemoveItem (item.type);
    }
  }

  public override void RemoveItem (ItemType type)
  {
    if (itemsDictionary.ContainsKey (type)) {
      InventoryItem foundItem = itemsDictionary [type];
      // A stack of 3 becomes 2, while a stack of 1 is taken out of the dictionary and its object
      // destroyed.
      if (foundItem.count > 1) {
        foundItem.count--;
      } else {
        itemsDictionary.Remove (type);
        Destroy (foundItem.gameObject);
      }
    }
  }

  public InventoryItem InstantiateItem (ItemType type)
  {
    InventoryItem ii = Instantiate (itemPrefab).GetComponent<InventoryItem> ();
    ii.type = type;
    ItemStats stats = ItemsSetup.Instance.itemsDictionary [type];
    // Skips the Image on the prefab root so that the child icon gets the sprite; First throws if
    // there is no such child.
    Image icon = ii.GetComponentsInChildren<Image> ().First (img => img.gameObject != ii.gameObject);
    icon.sprite = stats.inventoryItemSprite;
    return ii;
  }

  public void UpdateItemCount (ItemType type, int count)
  {
    if (itemsDictionary.ContainsKey (type)) {
      InventoryItem ii = itemsDictionary [type];
      if (count <= 0) {
        itemsDictionary.Remove (type);
        Destroy (ii.gameObject);
      }
      ii.count = count;
    } else {
      InventoryItem newItem = Instantiate (itemPrefab).GetComponent<InventoryItem> ();
      newItem.type = type;
      ItemStats stats = ItemsSetup.Instance.itemsDictionary [type];
      newItem.count = count;
      newItem.showCount = stats.showCount;
      newItem.usingType = stats.usingType;
      newItem.gameObject.name = stats.itemName + newItem.gameObject.name;
      Image icon = newItem.GetComponentsInChildren<Image> ().First (img => img.gameObject != newItem.gameObject);
      icon.sprite = stats.inventoryItemSprite;
      newItem.itemStats = stats;
      AddItemButton (newItem);
    }
  }

  public void UpdateItemsCount ()
  {
    // find out which ones should be instantiated
    int count = ItemsSetup.Instance.itemsDictionary.Count;
    List<ItemType> typesShouldBeInstantiated = new List<ItemType> ();
    for (int i = 0; i < count; i++) {
      // The loop index is cast to ItemType, so the counters are read by the enum's integer values,
      // one for each entry in ItemsSetup's dictionary.
      if (GameController.Instance.playerData.counterGathered [i] > 0) {
        typesShouldBeInstantiated.Add ((ItemType)i);
      }
    }
    // find out which ones already are, remove from list
    List<ItemType> itemTypes = items.Select (ii => ii.type).ToList ();
    List<ItemType> typesShouldBeCreated = typesShouldBeInstantiated.Except (itemTypes).ToList ();
    // find out which ones have changed count, update
    List<ItemType> typesShouldBeUpdated = items.Where (ii => GameController.Instance.playerData.counterGathered [(int)ii.type] != ii.count).Select (ii => ii.type).ToList ();
    typesShouldBeUpdated.AddRange (typesShouldBeCreated);
    foreach (ItemType type in typesShouldBeUpdated) {
      UpdateItemCount (type, GameController.Instance.playerData.counterGathered [(int)type]);
    }
  }
}
