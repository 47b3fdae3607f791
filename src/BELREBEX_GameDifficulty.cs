/// <summary>
/// Six difficulty levels with implicit values rising from VERY_EASY (0) to INSANE (5).
/// </summary>
public enum BELREBEX_GameDifficulty{
  VERY_EASY,
  EASY,
  NORMAL,
  HARD,
  VERY_HARD,
  INSANE
}
