/// <summary>
/// Pickup kinds in up/down pairs for speed and mass; NONE (0) is the default.
/// </summary>
public enum SQ_PickupItemType{
  NONE,
  SPEED_UP,
  SPEED_DOWN,
  MASS_UP,
  MASS_DOWN
}
