/*
 * Keeps name, weather and location strings for each stage in public struct fields and looks them
 * up by stage enum value or by integer index. Start calls InitData, which fills 25 of the 32
 * records, and the lookup methods then copy from those fields. A call made before this component's
 * Start has run therefore gets records without those strings. All three lookup methods cover only
 * the sixteen forest stages, so every other record can be reached only by reading its field
 * directly. A lookup that matches no case returns empty strings.
 */
using UnityEngine;

public class SQ_StageStaticData : MonoBehaviour {
	// Stage data entries.
	public SQ_StageData FOREST_EVERGREEN_1;
	public SQ_StageData FOREST_EVERGREEN_2;
	public SQ_StageData FOREST_EVERGREEN_3;
	public SQ_StageData FOREST_EVERGREEN_4;
	public SQ_StageData FOREST_EVERGREEN_5;
	public SQ_StageData FOREST_EVERGREEN_6;
	public SQ_StageData FOREST_EVERGREEN_7;
	public SQ_StageData FOREST_EVERGREEN_8;
	public SQ_StageData FOREST_AUTUMN_1;
	public SQ_StageData FOREST_AUTUMN_2;
	public SQ_StageData FOREST_AUTUMN_3;
	public SQ_StageData FOREST_AUTUMN_4;
	public SQ_StageData FOREST_AUTUMN_5;
	public SQ_StageData FOREST_AUTUMN_6;
	public SQ_StageData FOREST_AUTUMN_7;
	public SQ_StageData FOREST_AUTUMN_8;

	/// <summary>
	/// The records from here down have no case in StageTypeToStageData, its integer form or
	/// StageTypeToNameString, so those methods return empty strings for them.
	/// </summary>
	public SQ_StageData SAND_DUNES;
	public SQ_StageData SNOW_CAPS;

	public SQ_StageData GRID_WORLD;

	public SQ_StageData VENUS_SWAMP;
	public SQ_StageData CITY_IN_SEA;

	public SQ_StageData VOLCANO;
	public SQ_StageData JUNGLE_RIVERSIDE;

	public SQ_StageData DRY_MOUNTAIN;
	/// <summary>
	/// InitData writes no strings into TAR_MUD_FLATS, the four records below it, METEOR_IN_SPACE or
	/// MOON, so their fields keep the struct default.
	/// </summary>
	public SQ_StageData TAR_MUD_FLATS;

	public SQ_StageData OCEAN_CLIFFS;
	public SQ_StageData SWAMP_MARSHLAND;
	public SQ_StageData FOREST_MOUNTAIN;
	public SQ_StageData OCEAN_FLAT_BEACH;

	public SQ_StageData METEOR_IN_SPACE;
	public SQ_StageData MOON;
	public SQ_StageData ICE_CAPS;

	// Use this for initialization
	void Start () {
		// Call the InitData method.
		InitData();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// This method initializes stage data.
	public void InitData() {
		// FOREST EVERGREEN
		FOREST_EVERGREEN_1.dName = "Evergreen Forest 1";
		// Fields of the struct fields are assigned in place, which works only because each record
		// is a plain field; behind a property, each line would try to change a returned copy and
		// fail to compile. The lookups depend on field names, not on the order of these groups.
		FOREST_EVERGREEN_1.dWeather = "Clear";
		FOREST_EVERGREEN_1.dLocation = "Laurasia";

		FOREST_EVERGREEN_2.dName = "Evergreen Forest 2";
		FOREST_EVERGREEN_2.dWeather = "Clear";
		FOREST_EVERGREEN_2.dLocation = "Gondwanaland";

		FOREST_EVERGREEN_3.dName = "Evergreen Forest 3";
		FOREST_EVERGREEN_3.dWeather = "Clear";
		FOREST_EVERGREEN_3.dLocation = "Gondwanaland";

		FOREST_EVERGREEN_4.dName = "Evergreen Forest 4";
		FOREST_EVERGREEN_4.dWeather = "Clear";
		FOREST_EVERGREEN_4.dLocation = "Gondwanaland";

		FOREST_EVERGREEN_5.dName = "Evergreen Forest 5";
		FOREST_EVERGREEN_5.dWeather = "Clear";
		FOREST_EVERGREEN_5.dLocation = "Gondwanaland";
		
		FOREST_EVERGREEN_6.dName = "Evergreen Forest 6";
		FOREST_EVERGREEN_6.dWeather = "Clear";
		FOREST_EVERGREEN_6.dLocation = "Gondwanaland";
		
		FOREST_EVERGREEN_7.dName = "Evergreen Forest 7";
		FOREST_EVERGREEN_7.dWeather = "Clear";
		FOREST_EVERGREEN_7.dLocation = "Gondwanaland";
		
		FOREST_EVERGREEN_8.dName = "Evergreen Forest 8";
		FOREST_EVERGREEN_8.dWeather = "Clear";
		FOREST_EVERGREEN_8.dLocation = "Gondwanaland";


		// FOREST AUTUMN
		FOREST_AUTUMN_1.dName = "Autumn Forest 1";
		// The eight autumn records take indices 8 to 15 in the integer lookup, right after the
		// eight evergreen ones.
		FOREST_AUTUMN_1.dWeather = "Clear";
		FOREST_AUTUMN_1.dLocation = "Gondwanaland";

		FOREST_AUTUMN_2.dName = "Autumn Forest 2";
		FOREST_AUTUMN_2.dWeather = "Clear";
		FOREST_AUTUMN_2.dLocation = "Gondwanaland";
		
		FOREST_AUTUMN_3.dName = "Autumn Forest 3";
		FOREST_AUTUMN_3.dWeather = "Clear";
		FOREST_AUTUMN_3.dLocation = "Gondwanaland";
		
		FOREST_AUTUMN_4.dName = "Autumn Forest 4";
		FOREST_AUTUMN_4.dWeather = "Clear";
		FOREST_AUTUMN_4.dLocation = "Gondwanaland";
		
		FOREST_AUTUMN_5.dName = "Autumn Forest 5";
		FOREST_AUTUMN_5.dWeather = "Clear";
		FOREST_AUTUMN_5.dLocation = "Gondwanaland";
		
		FOREST_AUTUMN_6.dName = "Autumn Forest 6";
		FOREST_AUTUMN_6.dWeather = "Clear";
		FOREST_AUTUMN_6.dLocation = "Gondwanaland";
		
		FOREST_AUTUMN_7.dName = "Autumn Forest 7";
		FOREST_AUTUMN_7.dWeather = "Clear";
		FOREST_AUTUMN_7.dLocation = "Gondwanaland";
		
		FOREST_AUTUMN_8.dName = "Autumn Forest 8";
		FOREST_AUTUMN_8.dWeather = "Clear";
		FOREST_AUTUMN_8.dLocation = "Gondwanaland";


		// DESERT
		SAND_DUNES.dName = "Sand Dunes 1";
		SAND_DUNES.dWeather = "Clear";
		SAND_DUNES.dLocation = "North Africa";



		// COLD SNOWY
		SNOW_CAPS.dName = "Snow Caps 1";
		SNOW_CAPS.dWeather = "Clear";
		SNOW_CAPS.dLocation = "South America";



		// ALIEN
		GRID_WORLD.dName = "80s VR World 1";
		GRID_WORLD.dWeather = "Clear";
		GRID_WORLD.dLocation = "Virtual Reality";



		// VENUS CITIES
		VENUS_SWAMP.dName = "Venus Swamps 1";
		VENUS_SWAMP.dWeather = "Clear";
		VENUS_SWAMP.dLocation = "Venus";
		
		CITY_IN_SEA.dName = "City in the Sea 1";
		CITY_IN_SEA.dWeather = "Clear";
		CITY_IN_SEA.dLocation = "North America";



		// LAVA PLAIN
		VOLCANO.dName = "Volcano 1";
		VOLCANO.dWeather = "Clear";
		VOLCANO.dLocation = "Biped";
		
		JUNGLE_RIVERSIDE.dName = "Jungle Riverside 1";
		// JUNGLE_RIVERSIDE, DRY_MOUNTAIN and ICE_CAPS are the only records whose weather is not
		// Clear.
		JUNGLE_RIVERSIDE.dWeather = "Sunny";
		JUNGLE_RIVERSIDE.dLocation = "Biped";



		// MUD
		DRY_MOUNTAIN.dName = "Dry Mountain 1";
		DRY_MOUNTAIN.dWeather = "Sunny";
		DRY_MOUNTAIN.dLocation = "South America";



		// ICE
		ICE_CAPS.dName = "Ice Caps 1";
		ICE_CAPS.dWeather = "Windy";
		ICE_CAPS.dLocation = "North America";

	}

	public SQ_StageData StageTypeToStageData(SQ_StageType dType) {
		// The result starts as an all-empty record and is replaced by a copy of the matching
		// field, since SQ_StageData is a struct; edits to the returned value do not reach the
		// stored record.
		SQ_StageData retVal = new SQ_StageData();
		retVal.dName = string.Empty;
		retVal.dWeather = string.Empty;
		retVal.dLocation = string.Empty;

		// Only the sixteen forest stages have cases, so any other value keeps the empty record.
		switch(dType) {
		case SQ_StageType.FOREST_EVERGREEN_1:
			retVal = FOREST_EVERGREEN_1;
			break;
		case SQ_StageType.FOREST_EVERGREEN_2:
			retVal = FOREST_EVERGREEN_2;
			break;
		case SQ_StageType.FOREST_EVERGREEN_3:
			retVal = FOREST_EVERGREEN_3;
			break;
		case SQ_StageType.FOREST_EVERGREEN_4:
			retVal = FOREST_EVERGREEN_4;
			break;
		case SQ_StageType.FOREST_EVERGREEN_5:
			retVal = FOREST_EVERGREEN_5;
			break;
		case SQ_StageType.FOREST_EVERGREEN_6:
			retVal = FOREST_EVERGREEN_6;
			break;
		case SQ_StageType.FOREST_EVERGREEN_7:
			retVal = FOREST_EVERGREEN_7;
			break;
		case SQ_StageType.FOREST_EVERGREEN_8:
			retVal = FOREST_EVERGREEN_8;
			break;
		case SQ_StageType.FOREST_AUTUMN_1:
			retVal = FOREST_AUTUMN_1;
			break;
		case SQ_StageType.FOREST_AUTUMN_2:
			retVal = FOREST_AUTUMN_2;
			break;
		case SQ_StageType.FOREST_AUTUMN_3:
			retVal = FOREST_AUTUMN_3;
			break;
		case SQ_StageType.FOREST_AUTUMN_4:
			retVal = FOREST_AUTUMN_4;
			break;
		case SQ_StageType.FOREST_AUTUMN_5:
			retVal = FOREST_AUTUMN_5;
			break;
		case SQ_StageType.FOREST_AUTUMN_6:
			retVal = FOREST_AUTUMN_6;
			break;
		case SQ_StageType.FOREST_AUTUMN_7:
			retVal = FOREST_AUTUMN_7;
			break;
		case SQ_StageType.FOREST_AUTUMN_8:
			retVal = FOREST_AUTUMN_8;
			break;
		}

		return retVal;
	}
	
	/// <summary>
	/// Indices 0 to 7 give FOREST_EVERGREEN_1 to _8, and 8 to 15 give FOREST_AUTUMN_1 to _8, so
	/// index i maps to forest number (i mod 8) + 1. For example, 10 gives FOREST_AUTUMN_3, while 16
	/// or -1 return the empty record.
	/// </summary>
	public SQ_StageData StageTypeToStageData(int dType) {
		SQ_StageData retVal = new SQ_StageData();
		retVal.dName = string.Empty;
		retVal.dWeather = string.Empty;
		retVal.dLocation = string.Empty;
		
		switch(dType) {
		case 0:
			retVal = FOREST_EVERGREEN_1;
			break;
		case 1:
			retVal = FOREST_EVERGREEN_2;
			break;
		case 2:
			retVal = FOREST_EVERGREEN_3;
			break;
		case 3:
			retVal = FOREST_EVERGREEN_4;
			break;
		case 4:
			retVal = FOREST_EVERGREEN_5;
			break;
		case 5:
			retVal = FOREST_EVERGREEN_6;
			break;
		case 6:
			retVal = FOREST_EVERGREEN_7;
			break;
		case 7:
			retVal = FOREST_EVERGREEN_8;
			break;
		case 8:
			retVal = FOREST_AUTUMN_1;
			break;
		case 9:
			retVal = FOREST_AUTUMN_2;
			break;
		case 10:
			retVal = FOREST_AUTUMN_3;
			break;
		case 11:
			retVal = FOREST_AUTUMN_4;
			break;
		case 12:
			retVal = FOREST_AUTUMN_5;
			break;
		case 13:
			retVal = FOREST_AUTUMN_6;
			break;
		case 14:
			retVal = FOREST_AUTUMN_7;
			break;
		case 15:
			retVal = FOREST_AUTUMN_8;
			break;
		}
		
		return retVal;
	}

	// This method takes in an incoming SQ_StageType value 
	// and returns the name of the stage.
	public string StageTypeToNameString(SQ_StageType dType) {
		// Stays empty for any value without a case below; only the sixteen forest stages have one.
		string retVal = string.Empty;
		
		switch(dType) {
		case SQ_StageType.FOREST_EVERGREEN_1:
			retVal = FOREST_EVERGREEN_1.dName;
			break;
		case SQ_StageType.FOREST_EVERGREEN_2:
			retVal = FOREST_EVERGREEN_2.dName;
			break;
		case SQ_StageType.FOREST_EVERGREEN_3:
			retVal = FOREST_EVERGREEN_3.dName;
			break;
		case SQ_StageType.FOREST_EVERGREEN_4:
			retVal = FOREST_EVERGREEN_4.dName;
			break;
		case SQ_StageType.FOREST_EVERGREEN_5:
			retVal = FOREST_EVERGREEN_5.dName;
			break;
		case SQ_StageType.FOREST_EVERGREEN_6:
			retVal = FOREST_EVERGREEN_6.dName;
			break;
		case SQ_StageType.FOREST_EVERGREEN_7:
			retVal = FOREST_EVERGREEN_7.dName;
			break;
		case SQ_StageType.FOREST_EVERGREEN_8:
			retVal = FOREST_EVERGREEN_8.dName;
			break;
		case SQ_StageType.FOREST_AUTUMN_1:
			retVal = FOREST_AUTUMN_1.dName;
			break;
		case SQ_StageType.FOREST_AUTUMN_2:
			retVal = FOREST_AUTUMN_2.dName;
			break;
		case SQ_StageType.FOREST_AUTUMN_3:
			retVal = FOREST_AUTUMN_3.dName;
			break;
		case SQ_StageType.FOREST_AUTUMN_4:
			retVal = FOREST_AUTUMN_4.dName;
			break;
		case SQ_StageType.FOREST_AUTUMN_5:
			retVal = FOREST_AUTUMN_5.dName;
			break;
		case SQ_StageType.FOREST_AUTUMN_6:
			retVal = FOREST_AUTUMN_6.dName;
			break;
		case SQ_StageType.FOREST_AUTUMN_7:
			retVal = FOREST_AUTUMN_7.dName;
			break;
		case SQ_StageType.FOREST_AUTUMN_8:
			retVal = FOREST_AUTUMN_8.dName;
			break;

		}
		
		return retVal;
	}

	// This struct contains three string variables.
	// Mostly used for consolidating stage data.
	// Contains the stage's "name", "weather" and "location".
	public struct SQ_StageData {
		/// <summary>
		/// dName is the display name written by InitData, such as Evergreen Forest 1, not the field
		/// name; dLocation holds free text such as Gondwanaland or Virtual Reality.
		/// </summary>
		public string dName;
		public string dWeather;
		public string dLocation;
	}
}
