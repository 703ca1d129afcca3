/*
 * Holds the player's gathered counts and the crafting type available now, reached through a lazily
 * found shared instance.
 */
using System;
using UnityEngine;

public class GameController : MonoBehaviour
{
  private static GameController _instance;
  public static GameController Instance {
    get {
      // A destroyed cached instance compares equal to null, which triggers a fresh search.
      if (_instance == null) {
        _instance = FindObjectOfType<GameController>();
      }
      return _instance;
    }
  }
  public PlayerData playerData;
  public CraftingType CraftingPossible;
}

[Serializable]
public class PlayerData
{
  public int[] counterGathered;
}
