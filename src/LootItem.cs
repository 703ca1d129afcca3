/*
 * Tags its object as Loot on Start and otherwise holds per-item amounts and flags as plain
 * inspector-set data.
 */
using UnityEngine;

public class LootItem : MonoBehaviour
{
  public SpawnItems parentSI;
  public int oxygenAmount;
  public int waterAmount;
  public bool isEventTrigger;

  public ItemType type = ItemType.HealthPotion;
  public int healingAmount = 20;
  public int energyAmount = 10;
  public int fulnessAmount = 20;
  public bool isFinite = true;

  void Start ()
  {
    tag = "Loot";
  }
}
