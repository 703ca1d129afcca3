/*
 * Per-item-type settings: display name, inventory sprite, whether to show a count, and how the
 * item is used.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemStats
{
  public ItemType type;
  public string itemName;
  public Sprite inventoryItemSprite;
  public bool showCount;
  public UsingType usingType;
}

public enum UsingType
{
  None,
  Use
}
