/*
 * Keeps one record of display strings for each of nine enemy kinds and looks records up by enum
 * value or by integer index. Start calls InitData, which writes the name, alternate name,
 * scientific name and location into all nine struct fields. The lookup methods only read those
 * fields, so a call made before this component's Start has run gets records without those strings.
 * Each lookup starts from an empty-string result and overwrites it only when a case matches, so an
 * unmatched value returns empty strings rather than failing.
 */
using UnityEngine;

public class SQ_EnemyStaticData : MonoBehaviour {
	// Enemy data entries.
	public SQ_EnemyData LYNX;
	public SQ_EnemyData OWL;
	public SQ_EnemyData OWL_LARGE;
	public SQ_EnemyData HAWK;
	public SQ_EnemyData BOBCAT;
	public SQ_EnemyData FOX;
	public SQ_EnemyData BADGER;
	public SQ_EnemyData EAGLE;
	public SQ_EnemyData ARCTIC_FOX;

	// Use this for initialization
	void Start () {
		// Call the InitData method.
		InitData();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// This method initializes all enemy data.
	public void InitData() {
		// The fields of each struct field are assigned in place, which compiles only because the
		// records are plain fields; if they were properties, each line would try to change a
		// returned copy and be rejected.
		LYNX.dName = "LYNX";
		LYNX.dAltName = "Lynx";
		LYNX.dSciName = "Felis";
		LYNX.dLocation = "Earth";

		BOBCAT.dName = "BOBCAT";
		BOBCAT.dAltName = "Bobcat";
		BOBCAT.dSciName = "Felis";
		BOBCAT.dLocation = "Earth";

		OWL.dName = "OWL";
		OWL.dAltName = "Owl";
		OWL.dSciName = "Sci name";
		OWL.dLocation = "Earth";

		OWL_LARGE.dName = "OWLLARGE";
		OWL_LARGE.dAltName = "Owl Large";
		OWL_LARGE.dSciName = "Sci name";
		OWL_LARGE.dLocation = "North Africa";

		HAWK.dName = "HAWK";
		HAWK.dAltName = "Hawk";
		HAWK.dSciName = "Sci name";
		HAWK.dLocation = "South America";

		EAGLE.dName = "EAGLE";
		EAGLE.dAltName = "Eagle";
		EAGLE.dSciName = "Sci name";
		EAGLE.dLocation = "South America";

		FOX.dName = "FOX";
		FOX.dAltName = "Fox";
		FOX.dSciName = "Sci name";
		FOX.dLocation = "Earth";

		ARCTIC_FOX.dName = "ARCTICFOX";
		ARCTIC_FOX.dAltName = "Arctic Fox";
		ARCTIC_FOX.dSciName = "Sci name";
		ARCTIC_FOX.dLocation = "Earth";

		BADGER.dName = "BADGER";
		BADGER.dAltName = "Badger";
		BADGER.dSciName = "Sci name";
		BADGER.dLocation = "South America";
	}

	public SQ_EnemyData EnemyTypeToEnemyData(SQ_EnemyType dType) {
		// SQ_EnemyData is a struct, so each assignment below copies the stored record, and a
		// caller who edits the returned value leaves the field here unchanged.
		SQ_EnemyData retVal = new SQ_EnemyData();
		retVal.dName = string.Empty;
		retVal.dAltName = string.Empty;
		retVal.dSciName = string.Empty;
		retVal.dLocation = string.Empty;

		switch(dType) {
		case SQ_EnemyType.LYNX:
			retVal = LYNX;
			break;
		case SQ_EnemyType.BOBCAT:
			retVal = BOBCAT;
			break;
		case SQ_EnemyType.EAGLE:
			retVal = EAGLE;
			break;
		case SQ_EnemyType.OWL:
			retVal = OWL;
			break;
		case SQ_EnemyType.OWL_LARGE:
			retVal = OWL_LARGE;
			break;
		case SQ_EnemyType.HAWK:
			retVal = HAWK;
			break;
		case SQ_EnemyType.FOX:
			retVal = FOX;
			break;
		case SQ_EnemyType.ARCTIC_FOX:
			retVal = ARCTIC_FOX;
			break;
		case SQ_EnemyType.BADGER:
			retVal = BADGER;
			break;
		}

		return retVal;
	}
	
	/// <summary>
	/// The indices follow this switch order, not the field order. For example, 2 gives EAGLE and 3
	/// gives OWL, while 9 or -1 match no case and return the empty-string record.
	/// </summary>
	public SQ_EnemyData EnemyTypeToEnemyData(int dType) {
		SQ_EnemyData retVal = new SQ_EnemyData();
		retVal.dName = string.Empty;
		retVal.dAltName = string.Empty;
		retVal.dSciName = string.Empty;
		retVal.dLocation = string.Empty;
		
		switch(dType) {
		case 0:
			retVal = LYNX;
			break;
		case 1:
			retVal = BOBCAT;
			break;
		case 2:
			retVal = EAGLE;
			break;
		case 3:
			retVal = OWL;
			break;
		case 4:
			retVal = OWL_LARGE;
			break;
		case 5:
			retVal = HAWK;
			break;
		case 6:
			retVal = FOX;
			break;
		case 7:
			retVal = ARCTIC_FOX;
			break;
		case 8:
			retVal = BADGER;
			break;
		}
		
		return retVal;
	}

	// This method takes in an incoming SQ_EnemyType value 
	// and returns the name of the enemy.
	public string EnemyTypeToNameString(SQ_EnemyType dType) {
		// Stays empty for any enemy type that has no case below.
		string retVal = string.Empty;
		
		switch(dType) {
		case SQ_EnemyType.LYNX:
			retVal = LYNX.dName;
			break;
		case SQ_EnemyType.BOBCAT:
			retVal = BOBCAT.dName;
			break;
		case SQ_EnemyType.EAGLE:
			retVal = EAGLE.dName;
			break;
		case SQ_EnemyType.OWL:
			retVal = OWL.dName;
			break;
		case SQ_EnemyType.OWL_LARGE:
			retVal = OWL_LARGE.dName;
			break;
		case SQ_EnemyType.HAWK:
			retVal = HAWK.dName;
			break;
		case SQ_EnemyType.FOX:
			retVal = FOX.dName;
			break;
		case SQ_EnemyType.ARCTIC_FOX:
			retVal = ARCTIC_FOX.dName;
			break;
		case SQ_EnemyType.BADGER:
			retVal = BADGER.dName;
			break;
		}
		
		return retVal;
	}

	// This struct contains four string variables.
	// Mostly used for consolidating enemy data.
	// Contains the enemy's "name", "alt name", "scientific name" and "location".
	public struct SQ_EnemyData {
		/// <summary>
		/// dName holds the upper-case form that InitData writes, such as OWLLARGE with no
		/// underscore, so it does not always match the field name; dAltName holds the spaced form,
		/// such as Owl Large.
		/// </summary>
		public string dName;
		public string dAltName;
		public string dSciName;
		public string dLocation;
	}
}
