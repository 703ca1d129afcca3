/*
 * Recipe data: the crafting type that makes it, the item it yields, and the item counts it
 * consumes.
 */
using System;
using System.Collections.Generic;

public enum CraftingType
{
  Hands,
  Campfire
}

[Serializable]
public class CraftingRecipe
{
  public CraftingType Type;
  public ItemType result;
  public List<CraftingIngredient> ingredients;
}

[Serializable]
public class CraftingIngredient
{
  public ItemType type;
  public int count;
}
