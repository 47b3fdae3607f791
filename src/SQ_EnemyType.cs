/// <summary>
/// Enemy kinds with values 0 to 9; NONE (0) is the default.
/// </summary>
public enum SQ_EnemyType{
  NONE,
  LYNX,
  BOBCAT,
  EAGLE,
  OWL,
  OWL_LARGE,
  HAWK,
  FOX,
  ARCTIC_FOX,
  BADGER
}
