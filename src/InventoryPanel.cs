/*
 * Base for inventory containers. It keeps one item per ItemType in a dictionary and leaves
 * dropping, adding and removing to subclasses.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class InventoryPanel : MonoBehaviour
{
  public Dictionary<ItemType, InventoryItem> itemsDictionary = new Dictionary<ItemType, InventoryItem> ();
  public IEnumerable<InventoryItem> items => itemsDictionary.Values;

  public abstract void OnDrop (PointerEventData eventData);

  public abstract void AddItem (InventoryItem incomingItem);

  public abstract void RemoveItem (InventoryItem item);

  public abstract void RemoveItem (ItemType type);

  public void AddItemButton (InventoryItem item)
  {
    item.parentInventory = this;
    item.transform.SetParent (transform, false);
    // Dictionary.Add throws if the type is already present, so AddItemButton must not be called
    // twice for the same type.
    itemsDictionary.Add (item.type, item);
  }
}
