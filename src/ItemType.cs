/// <summary>
/// Item kinds; the tests read counterGathered by these values, so index 1 is Herb.
/// </summary>
public enum ItemType
{
  HealthPotion,
  Herb,
  Water
}
