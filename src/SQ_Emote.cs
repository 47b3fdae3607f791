/// <summary>
/// Three emote states with values 0 to 2; NORMAL (0) is the default.
/// </summary>
public enum SQ_Emote{
  NORMAL,
  HAPPY,
  DEAD
}
