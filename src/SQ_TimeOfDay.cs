/// <summary>
/// Four times of day with values from MORNING (0) to NIGHT (3).
/// </summary>
public enum SQ_TimeOfDay{
  MORNING,
  AFTERNOON,
  EVENING,
  NIGHT
}
