/*
 * Data for one inventory entry: its item type, count, display options and owning panel.
 */
using UnityEngine;

public class InventoryItem : MonoBehaviour
{
  public InventoryPanel parentInventory;
  public ItemType type;
  public int count;
  public bool showCount;
  public UsingType usingType;
  public ItemStats itemStats;
}
