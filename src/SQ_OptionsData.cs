[System.Serializable]
public class SQ_OptionsData {
	// Difficulty level.
	public int difficultyVal;

	// Volume levels.
	public float musicVolumeVal;
	public float soundVolumeVal;
	/// <summary>
	/// Starts at 2 unless overwritten, while the other option fields start at zero.
	/// </summary>
	public int antiAliasVal = 2;
	
	// Use this for initialization
	public SQ_OptionsData () {
	
	}
}
