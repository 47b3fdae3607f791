/// <summary>
/// Serializable so instances can be written and read back. A new instance starts with index zero.
/// </summary>
[System.Serializable]
public class SQ_SaveData {
	// Custom integer value to keep track 
	// of the last level index the player unlocked.
	public int lastLevelIndexUnlocked;
	
	// Use this for initialization
	public SQ_SaveData () {
	
	}
}
