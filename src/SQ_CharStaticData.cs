/*
 * Holds a fixed catalogue of character records, one public struct field per character, each giving
 * display strings for name, alternate name, scientific name, length, weight and diet, all filled
 * in by InitData when the component starts. CharTypeToCharData and CharTypeToNameString map an
 * SQ_CharType to its record or its dName through parallel switch statements. CharTypeToPrefab
 * builds an object name from dName and scans charPrefabs for an exact match. Random picks and
 * index conversions go through availableCharTypes, so the integers used by CharTypeToInt,
 * GetRandomCharType and IntToCharType are positions in that list, not enum values. Lookups made
 * before InitData runs see records whose strings are still at their defaults.
 */
using UnityEngine;
using System.Collections.Generic;

public class SQ_CharStaticData : MonoBehaviour 
{
	//---------------------------------------------
	public struct SQ_CharData
	{
		/// <summary>
		/// All six fields are plain display strings with units written into the text, such as
		/// "300mm" or "5.9kgs", so they cannot be compared or summed without parsing. dName also
		/// acts as a key, because CharTypeToPrefab derives the prefab object name from it.
		/// </summary>
		public string dName;
		public string dAltName;
		public string dSciName;
		public string dLength;
		public string dWeight;
		public string dDiet;
	}
	
	//---------------------------------------------
	//-- NEW
	//---------------------------------------------
	public SQ_CharData NONE;
	/// <summary>
	/// Each character type has one field here and one case in each switch below, so adding a type
	/// needs a field, a block in InitData and a case in both CharTypeToCharData and
	/// CharTypeToNameString, or its lookups fall through to empty results.
	/// </summary>
	public SQ_CharData UNKNOWN;

	//---------------------------------------------
	//-- SQUIRRR!!
	//---------------------------------------------
	public SQ_CharData SQUIRREL;

	//---------------------------------------------
	//-- SQUIRRR!! TINTS
	//---------------------------------------------
	public SQ_CharData SQUIRREL_TINT_BLUE;
	/// <summary>
	/// Tint records share the base squirrel's length and weight and differ in name and diet.
	/// </summary>
	public SQ_CharData SQUIRREL_TINT_CYAN;
	public SQ_CharData SQUIRREL_TINT_GREEN;
	public SQ_CharData SQUIRREL_TINT_MAGENTA;
	public SQ_CharData SQUIRREL_TINT_RED;
	public SQ_CharData SQUIRREL_TINT_YELLOW;


	//---------------------------------------------
	//-- GENUS
	//---------------------------------------------
	public SQ_CharData RED_SQRL;
	/// <summary>
	/// Each species field is matched by an SQ_CharType member of the same name in the switches
	/// below.
	/// </summary>
	public SQ_CharData FOX_SQRL;
	public SQ_CharData EASTERN_GREY_SQRL;
	public SQ_CharData SOUTHERN_FLYING_SQRL;
	public SQ_CharData ABERT_SQRL;
	public SQ_CharData AMERICAN_RED_SQRL;
	public SQ_CharData NORTHERN_FLYING_SQRL;
	
	//ASIA
	public SQ_CharData INDIAN_GIANT_SQRL;
	/// <summary>
	/// Same record layout as the group above; the regional comments only group the fields.
	/// </summary>
	public SQ_CharData INDIAN_GIANT_FLYING_SQRL;
	public SQ_CharData INDONESIAN_GIANT_SQRL;
	public SQ_CharData AFRICAN_GREEN_BUSH_SQRL;
	public SQ_CharData AFRICAN_SMITHS_BUSH_SQRL;
	public SQ_CharData FRANKLINS_GROUND_SQRL;
	public SQ_CharData MALAYSIAN_BLACK_GIANT_SQRL;
	public SQ_CharData PALE_GIANT_SQRL;
	
	//SOUTH AMERICA
	public SQ_CharData ANDEAN_SQRL;
	/// <summary>
	/// Filled in InitData under the matching regional comment.
	/// </summary>
	public SQ_CharData BOLIVIAN_SQRL;
	public SQ_CharData BRAZILIAN_SQRL;

	//---------------------------------------------
	//-- OTHER SHIZ
	//---------------------------------------------
	public SQ_CharData CHIPMUNK;
	/// <summary>
	/// Looked up like every other record; nothing in this class treats these groups differently.
	/// </summary>
	public SQ_CharData MARMOT;
	public SQ_CharData RABBIT;

	//---------------------------------------------
	//-- LATE HOLOCENE
	//---------------------------------------------
	public SQ_CharData CAPYBARA;
	/// <summary>
	/// For this group InitData stores "Late Holocene" in dSciName instead of a binomial name.
	/// </summary>
	public SQ_CharData CHINCHILLA;
	public SQ_CharData BEAVER;
	public SQ_CharData MARA;
	public SQ_CharData ALPACA;
	
	/// <summary>
	/// Sits apart from the group comments but is handled like any other record in both switches.
	/// </summary>
	public SQ_CharData TREX_CAT;
	
	//T-REX SHIZ
	public SQ_CharData TYRANNOSAURUS_REX;
	/// <summary>
	/// Length and weight are stored as text, with units written into the strings.
	/// </summary>
	public SQ_CharData GIGANOTOSAURUS;

	//---------------------------------------------
	//-- SPECIAL
	//---------------------------------------------
	public SQ_CharData PLUM;
	/// <summary>
	/// RANDOM is an ordinary record here; this class does not pick a random type when it is looked
	/// up, and GetRandomCharType works from availableCharTypes instead.
	/// </summary>
	public SQ_CharData RANDOM;

	//---------------------------------------------
	//-- INNER
	//---------------------------------------------
	public Vector2 startingRange = new Vector2(7.0f, 10.0f);
	/// <summary>
	/// Ordered list set on the component; its positions are the integer ids used by CharTypeToInt
	/// and IntToCharType, so reordering it changes which type each integer means.
	/// </summary>
	public List<SQ_CharType> availableCharTypes = new List<SQ_CharType>();
	/// <summary>
	/// Searched by exact GameObject name in CharTypeToPrefab, so each prefab's name must follow the
	/// "sq_plyr_&lt;lowercase dName&gt;_pre" pattern to be found.
	/// </summary>
	public List<GameObject> charPrefabs = new List<GameObject>();
	
	//---------------------------------------------
	void Start()
	{
		// Records are filled in Start, so another component that queries them from its own Awake
		// may read unfilled strings unless it calls InitData itself.
		InitData();
	}
	
	// Update is called once per frame
	void Update() 
	{
	
	}
	
	//---------------------------------------------
	public void InitData()
	{		
		// Each record is rewritten field by field, so calling InitData again restores every value
		// here and undoes any change made to the records at runtime.
		NONE.dName		= "None";
		NONE.dAltName	= string.Empty;
		NONE.dSciName	= "None";
		NONE.dLength	= "300mm";
		NONE.dWeight	= "400g";
		NONE.dDiet	= "Herbivore";
		
		UNKNOWN.dName		= "Unknown";
		UNKNOWN.dAltName	= "???";
		UNKNOWN.dSciName	= "???";
		UNKNOWN.dLength		= "???m";
		UNKNOWN.dWeight		= "???kg";
		UNKNOWN.dDiet	= "Herbivore";
		
		
		
		SQUIRREL.dName			= "Squirrel";
		SQUIRREL.dAltName		= string.Empty;
		SQUIRREL.dSciName		= "Sciurus";
		SQUIRREL.dLength		= "300mm";
		SQUIRREL.dWeight		= "400g";
		SQUIRREL.dDiet	= "Herbivore";
		
		
		
		// Tint names mix capitals and underscores; CharTypeToPrefab lowercases them, so this one
		// resolves to "sq_plyr_squirrel_tint_blue_pre".
		SQUIRREL_TINT_BLUE.dName	 	= "Squirrel_Tint_Blue";
		SQUIRREL_TINT_BLUE.dAltName		= "Blue Squirrel Tint";
		SQUIRREL_TINT_BLUE.dSciName		= "---";
		SQUIRREL_TINT_BLUE.dLength		= "300mm";
		SQUIRREL_TINT_BLUE.dWeight		= "400g";
		SQUIRREL_TINT_BLUE.dDiet		= "Insectivore";
		
		SQUIRREL_TINT_CYAN.dName	 	= "Squirrel_Tint_Cyan";
		SQUIRREL_TINT_CYAN.dAltName		= "Cyan Squirrel Tint";
		SQUIRREL_TINT_CYAN.dSciName		= "---";
		SQUIRREL_TINT_CYAN.dLength		= "300mm";
		SQUIRREL_TINT_CYAN.dWeight		= "400g";
		SQUIRREL_TINT_CYAN.dDiet		= "Insectivore";
		
		SQUIRREL_TINT_GREEN.dName	 	= "Squirrel_Tint_Green";
		SQUIRREL_TINT_GREEN.dAltName	= "Green Squirrel Tint";
		SQUIRREL_TINT_GREEN.dSciName	= "---";
		SQUIRREL_TINT_GREEN.dLength		= "300mm";
		SQUIRREL_TINT_GREEN.dWeight		= "400g";
		SQUIRREL_TINT_GREEN.dDiet	= "Herbivore";
		
		SQUIRREL_TINT_MAGENTA.dName	 	= "Squirrel_Tint_Magenta";
		SQUIRREL_TINT_MAGENTA.dAltName	= "Magenta Squirrel Tint";
		SQUIRREL_TINT_MAGENTA.dSciName	= "---";
		SQUIRREL_TINT_MAGENTA.dLength		= "300mm";
		SQUIRREL_TINT_MAGENTA.dWeight		= "400g";
		SQUIRREL_TINT_MAGENTA.dDiet		= "Carnivore";
		
		SQUIRREL_TINT_RED.dName	 		= "Squirrel_Tint_Red";
		SQUIRREL_TINT_RED.dAltName		= "Red Squirrel Tint";
		SQUIRREL_TINT_RED.dSciName		= "---";
		SQUIRREL_TINT_RED.dLength		= "300mm";
		SQUIRREL_TINT_RED.dWeight		= "400g";
		SQUIRREL_TINT_RED.dDiet		= "Carnivore";
	
		SQUIRREL_TINT_YELLOW.dName	 	= "Squirrel_Tint_Yellow";
		SQUIRREL_TINT_YELLOW.dAltName	= "Yellow Squirrel Tint";
		SQUIRREL_TINT_YELLOW.dSciName	= "---";
		SQUIRREL_TINT_YELLOW.dLength		= "300mm";
		SQUIRREL_TINT_YELLOW.dWeight		= "400g";
		SQUIRREL_TINT_YELLOW.dDiet	= "Herbivore";
		
		
		// Species dName values are already lowercase with underscores, so the prefab name is just
		// the prefix and suffix around them, for example "sq_plyr_red_squirrel_pre"; dAltName
		// holds the display text.
		RED_SQRL.dName			= "red_squirrel";
		RED_SQRL.dAltName		= "Red Squirrel";
		RED_SQRL.dSciName		= "Sciurus vulgaris";
		RED_SQRL.dLength		= "210mm";
		RED_SQRL.dWeight		= "320g";
		RED_SQRL.dDiet	= "Omnivore";
		
		FOX_SQRL.dName			= "fox_squirrel";
		FOX_SQRL.dAltName		= "Fox Squirrel";
		FOX_SQRL.dSciName		= "Sciurus niger";
		FOX_SQRL.dLength		= "600mm";
		FOX_SQRL.dWeight		= "800g";
		FOX_SQRL.dDiet	= "Omnivore";
		
		EASTERN_GREY_SQRL.dName			= "eastern_grey_squirrel";
		EASTERN_GREY_SQRL.dAltName		= "Eastern Grey";
		EASTERN_GREY_SQRL.dSciName		= "Sciurus carolinensis";
		EASTERN_GREY_SQRL.dLength		= "460mm";
		EASTERN_GREY_SQRL.dWeight		= "540g";
		EASTERN_GREY_SQRL.dDiet	= "Omnivore";
		
		SOUTHERN_FLYING_SQRL.dName			= "southern_flying_squirrel";
		SOUTHERN_FLYING_SQRL.dAltName		= "Southern Flying";
		SOUTHERN_FLYING_SQRL.dSciName		= "Glaucomys volans";
		SOUTHERN_FLYING_SQRL.dLength		= "230mm";
		SOUTHERN_FLYING_SQRL.dWeight		= "65g";
		SOUTHERN_FLYING_SQRL.dDiet	= "Herbivore";
		
		// Measurements such as "?mm" and "?g" are stored and returned as literal text.
		ABERT_SQRL.dName			= "abert_squirrel";
		ABERT_SQRL.dAltName		= "Red Squirrel";
		ABERT_SQRL.dSciName		= "Sciurus vulgaris";
		ABERT_SQRL.dLength		= "?mm";
		ABERT_SQRL.dWeight		= "?g";
		ABERT_SQRL.dDiet	= "Omnivore";
		
		AMERICAN_RED_SQRL.dName			= "american_red_squirrel";
		AMERICAN_RED_SQRL.dAltName		= "Red Squirrel";
		AMERICAN_RED_SQRL.dSciName		= "Sciurus vulgaris";
		AMERICAN_RED_SQRL.dLength		= "?mm";
		AMERICAN_RED_SQRL.dWeight		= "?g";
		AMERICAN_RED_SQRL.dDiet	= "Omnivore";
		
		NORTHERN_FLYING_SQRL.dName			= "northern_flying_squirrel";
		NORTHERN_FLYING_SQRL.dAltName		= "Red Squirrel";
		NORTHERN_FLYING_SQRL.dSciName		= "Sciurus vulgaris";
		NORTHERN_FLYING_SQRL.dLength		= "?mm";
		NORTHERN_FLYING_SQRL.dWeight		= "?g";
		NORTHERN_FLYING_SQRL.dDiet	= "Omnivore";
		
		
		//ASIA
		
		INDIAN_GIANT_SQRL.dName			= "indian_giant_squirrel";
		INDIAN_GIANT_SQRL.dAltName		= "Red Squirrel";
		INDIAN_GIANT_SQRL.dSciName		= "Sciurus vulgaris";
		INDIAN_GIANT_SQRL.dLength		= "?mm";
		INDIAN_GIANT_SQRL.dWeight		= "?g";
		INDIAN_GIANT_SQRL.dDiet	= "Omnivore";
		
		INDIAN_GIANT_FLYING_SQRL.dName			= "indian_giant_flying_squirrel";
		INDIAN_GIANT_FLYING_SQRL.dAltName		= "Red Squirrel";
		INDIAN_GIANT_FLYING_SQRL.dSciName		= "Sciurus vulgaris";
		INDIAN_GIANT_FLYING_SQRL.dLength		= "?mm";
		INDIAN_GIANT_FLYING_SQRL.dWeight		= "?g";
		INDIAN_GIANT_FLYING_SQRL.dDiet	= "Omnivore";
		
		INDONESIAN_GIANT_SQRL.dName			= "indonesian_giant_squirrel";
		INDONESIAN_GIANT_SQRL.dAltName		= "Red Squirrel";
		INDONESIAN_GIANT_SQRL.dSciName		= "Sciurus vulgaris";
		INDONESIAN_GIANT_SQRL.dLength		= "?mm";
		INDONESIAN_GIANT_SQRL.dWeight		= "?g";
		INDONESIAN_GIANT_SQRL.dDiet	= "Omnivore";
		
		AFRICAN_GREEN_BUSH_SQRL.dName			= "african_green_bush_squirrel";
		AFRICAN_GREEN_BUSH_SQRL.dAltName		= "Red Squirrel";
		AFRICAN_GREEN_BUSH_SQRL.dSciName		= "Sciurus vulgaris";
		AFRICAN_GREEN_BUSH_SQRL.dLength		= "?mm";
		AFRICAN_GREEN_BUSH_SQRL.dWeight		= "?g";
		AFRICAN_GREEN_BUSH_SQRL.dDiet	= "Omnivore";
		
		AFRICAN_SMITHS_BUSH_SQRL.dName			= "african_smiths_bush_squirrel";
		AFRICAN_SMITHS_BUSH_SQRL.dAltName		= "Red Squirrel";
		AFRICAN_SMITHS_BUSH_SQRL.dSciName		= "Sciurus vulgaris";
		AFRICAN_SMITHS_BUSH_SQRL.dLength		= "?mm";
		AFRICAN_SMITHS_BUSH_SQRL.dWeight		= "?g";
		AFRICAN_SMITHS_BUSH_SQRL.dDiet	= "Omnivore";
		
		FRANKLINS_GROUND_SQRL.dName			= "franklins_ground_squirrel";
		FRANKLINS_GROUND_SQRL.dAltName		= "Franklin Ground Squirrel";
		FRANKLINS_GROUND_SQRL.dSciName		= "Sciurus vulgaris";
		FRANKLINS_GROUND_SQRL.dLength		= "?mm";
		FRANKLINS_GROUND_SQRL.dWeight		= "?g";
		FRANKLINS_GROUND_SQRL.dDiet	= "Omnivore";
		
		MALAYSIAN_BLACK_GIANT_SQRL.dName			= "malaysian_black_giant_squirrel";
		MALAYSIAN_BLACK_GIANT_SQRL.dAltName		= "Malaysian Black Giant";
		MALAYSIAN_BLACK_GIANT_SQRL.dSciName		= "Sciurus vulgaris";
		MALAYSIAN_BLACK_GIANT_SQRL.dLength		= "?mm";
		MALAYSIAN_BLACK_GIANT_SQRL.dWeight		= "?g";
		MALAYSIAN_BLACK_GIANT_SQRL.dDiet	= "Omnivore";
		
		PALE_GIANT_SQRL.dName			= "pale_giant_squirrel";
		PALE_GIANT_SQRL.dAltName		= "Red Squirrel";
		PALE_GIANT_SQRL.dSciName		= "Sciurus vulgaris";
		PALE_GIANT_SQRL.dLength		= "?mm";
		PALE_GIANT_SQRL.dWeight		= "?g";
		PALE_GIANT_SQRL.dDiet	= "Omnivore";
		
		
		//SOUTH AMERICA
		
		ANDEAN_SQRL.dName			= "andean_squirrel";
		ANDEAN_SQRL.dAltName		= "Red Squirrel";
		ANDEAN_SQRL.dSciName		= "Sciurus vulgaris";
		ANDEAN_SQRL.dLength		= "?mm";
		ANDEAN_SQRL.dWeight		= "?g";
		ANDEAN_SQRL.dDiet	= "Omnivore";
		
		BOLIVIAN_SQRL.dName			= "bolivian_squirrel";
		BOLIVIAN_SQRL.dAltName		= "Red Squirrel";
		BOLIVIAN_SQRL.dSciName		= "Sciurus vulgaris";
		BOLIVIAN_SQRL.dLength		= "?mm";
		BOLIVIAN_SQRL.dWeight		= "?g";
		BOLIVIAN_SQRL.dDiet	= "Omnivore";
		
		BRAZILIAN_SQRL.dName			= "brazilian_squirrel";
		BRAZILIAN_SQRL.dAltName		= "Red Squirrel";
		BRAZILIAN_SQRL.dSciName		= "Sciurus vulgaris";
		BRAZILIAN_SQRL.dLength		= "?mm";
		BRAZILIAN_SQRL.dWeight		= "?g";
		BRAZILIAN_SQRL.dDiet	= "Omnivore";
		
		
		//---------------------------------------------
		CHIPMUNK.dName				= "Chipmunk";
		CHIPMUNK.dAltName			= string.Empty;
		CHIPMUNK.dSciName			= "---";
		CHIPMUNK.dLength			= ".3mm";
		CHIPMUNK.dWeight			= ".01g";
		CHIPMUNK.dDiet				= "Herbivore";
		
		MARMOT.dName				= "Marmot";
		MARMOT.dAltName				= "Marmot";
		MARMOT.dSciName				= "---";
		MARMOT.dLength				= ".3m";
		MARMOT.dWeight				= ".01kg";
		MARMOT.dDiet				= "Herbivore";
				
				
		RABBIT.dName				= "Rabbit";
		RABBIT.dAltName				= string.Empty;
		RABBIT.dSciName				= "---";
		RABBIT.dLength				= ".3m";
		RABBIT.dWeight				= ".01kg";
		RABBIT.dDiet				= "Herbivore";
		
		//LATE HOLOCENE
		
		
		CAPYBARA.dName				= "Capybara";
		CAPYBARA.dAltName			= string.Empty;
		// dSciName carries the group label "Late Holocene" for this record and the three that
		// follow it.
		CAPYBARA.dSciName			= "Late Holocene";
		CAPYBARA.dLength			= ".3m";
		CAPYBARA.dWeight			= ".01kg";
		CAPYBARA.dDiet				= "Herbivore";
		
		// The prefab lookup uses this exact spelling, giving "sq_plyr_chincilla_pre", so changing
		// the string also changes which prefab name is searched for.
		CHINCHILLA.dName			= "Chincilla";
		CHINCHILLA.dAltName			= string.Empty;
		CHINCHILLA.dSciName			= "Late Holocene";
		CHINCHILLA.dLength			= ".3m";
		CHINCHILLA.dWeight			= ".01kg";
		CHINCHILLA.dDiet			= "Herbivore";
		
		BEAVER.dName				= "Beaver";
		BEAVER.dAltName				= string.Empty;
		BEAVER.dSciName				= "Late Holocene";
		BEAVER.dLength				= ".3m";
		BEAVER.dWeight				= ".01kg";
		BEAVER.dDiet				= "Herbivore";
		
		// Fields are assigned in a different order here; each assignment stands alone, so the
		// order has no effect.
		MARA.dName					= "Mara";
		MARA.dAltName				= string.Empty;
		MARA.dLength				= ".3m";
		MARA.dWeight				= ".01kg";
		MARA.dSciName				= "Late Holocene";
		MARA.dDiet					= "Herbivore";
		
		TREX_CAT.dName				= "TRex_Cat";
		TREX_CAT.dAltName			= "T-Rex Cat";
		TREX_CAT.dSciName			= "---";
		TREX_CAT.dLength			= ".3m";
		TREX_CAT.dWeight			= "4.5kg";
		TREX_CAT.dDiet				= "Carnivore";
		
		// dName has no " rex", so the replacement in CharTypeToPrefab leaves it alone and the
		// prefab searched for is "sq_plyr_tyrannosaurus_pre".
		TYRANNOSAURUS_REX.dName				= "tyrannosaurus";
		TYRANNOSAURUS_REX.dAltName			= "Tyrannosaurus Rex";	
		TYRANNOSAURUS_REX.dSciName			= "Tyrannosaurus rex";	
		TYRANNOSAURUS_REX.dLength			= "12.2m";	
		TYRANNOSAURUS_REX.dWeight			= "5.9kgs";	
		TYRANNOSAURUS_REX.dDiet				= "Carnivore";
		
		// The capital G is lowercased by CharTypeToPrefab, giving "sq_plyr_giganotosaurus_pre".
		GIGANOTOSAURUS.dName				= "Giganotosaurus";
		GIGANOTOSAURUS.dAltName				= "Giganotosaurus";
		GIGANOTOSAURUS.dSciName				= "Giganotosaurus";
		GIGANOTOSAURUS.dLength				= "14.2m";
		GIGANOTOSAURUS.dWeight				= "7.7kgs";
		GIGANOTOSAURUS.dDiet				= "Carnivore";
		
		PLUM.dName				= "Plum";
		PLUM.dAltName			= string.Empty;
		PLUM.dSciName			= "Homo sapien";
		PLUM.dLength			= "???m";
		PLUM.dWeight			= "???kg";
		PLUM.dDiet				= "Omnivore";
		
		// ALPACA is filled after PLUM even though its field is declared earlier; records are
		// independent, so the order does not matter.
		ALPACA.dName			= "alpaca";
		ALPACA.dAltName			= "Alpaca";
		ALPACA.dSciName			= "Vicugna pacos";
		ALPACA.dLength			= "1.8m";
		ALPACA.dWeight			= ".08kg";
		ALPACA.dDiet			= "Herbivore";
				
		// RANDOM leaves dSciName empty, unlike most records, which use "---" or a name.
		RANDOM.dName			= "Random";
		RANDOM.dAltName			= string.Empty;
		RANDOM.dSciName			= string.Empty;
		RANDOM.dLength		= "???m";
		RANDOM.dWeight		= "???kgs";
		RANDOM.dDiet			= "Omnivore";
		
		
		
	}
	
	
	//---------------------------------------------
	public SQ_CharData CharTypeToCharData(SQ_CharType dType)
	{
		// Every field is set to empty first because C# requires the struct to be fully assigned
		// before it is returned; a type with no case below therefore yields a record of empty
		// strings.
		SQ_CharData rVal;
		rVal.dName			= string.Empty;
		rVal.dAltName		= string.Empty;
		rVal.dSciName		= string.Empty;
		rVal.dLength		= string.Empty;
		rVal.dWeight		= string.Empty;
		rVal.dDiet			= string.Empty;
		
		// Assigning a struct copies it, so changes a caller makes to the returned record do not
		// alter the stored field.
		switch(dType)
		{
		case SQ_CharType.NONE:
			rVal = NONE;
			break;
			
		case SQ_CharType.UNKNOWN:
			rVal = UNKNOWN;
			break;
			
		case SQ_CharType.SQUIRREL:
			rVal = SQUIRREL;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_BLUE:
			rVal = SQUIRREL_TINT_BLUE;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_CYAN:
			rVal = SQUIRREL_TINT_CYAN;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_GREEN:
			rVal = SQUIRREL_TINT_GREEN;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_MAGENTA:
			rVal = SQUIRREL_TINT_MAGENTA;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_RED:
			rVal = SQUIRREL_TINT_RED;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_YELLOW:
			rVal = SQUIRREL_TINT_YELLOW;
			break;
			
			
		case SQ_CharType.RED_SQRL:
			rVal = RED_SQRL;
			break;
			
		case SQ_CharType.FOX_SQRL:
			rVal = FOX_SQRL;
			break;
		
		case SQ_CharType.EASTERN_GREY_SQRL:
			rVal = EASTERN_GREY_SQRL;
			break;
			
		case SQ_CharType.SOUTHERN_FLYING_SQRL:
			rVal = SOUTHERN_FLYING_SQRL;
			break;
			
		case SQ_CharType.ABERT_SQRL:
			rVal = ABERT_SQRL;
			break;
		
		case SQ_CharType.AMERICAN_RED_SQRL:
			rVal = AMERICAN_RED_SQRL;
			break;
		
		case SQ_CharType.NORTHERN_FLYING_SQRL:
			rVal = NORTHERN_FLYING_SQRL;
			break;

		case SQ_CharType.INDIAN_GIANT_SQRL:
			rVal = INDIAN_GIANT_SQRL;
			break;
						
		case SQ_CharType.INDIAN_GIANT_FLYING_SQRL:
			rVal = INDIAN_GIANT_FLYING_SQRL;
			break;
						
		case SQ_CharType.INDONESIAN_GIANT_SQRL:
			rVal = INDONESIAN_GIANT_SQRL;
			break;
						
		case SQ_CharType.AFRICAN_GREEN_BUSH_SQRL:
			rVal = AFRICAN_GREEN_BUSH_SQRL;
			break;
						
		case SQ_CharType.AFRICAN_SMITHS_BUSH_SQRL:
			rVal = AFRICAN_SMITHS_BUSH_SQRL;
			break;
						
		case SQ_CharType.FRANKLINS_GROUND_SQRL:
			rVal = FRANKLINS_GROUND_SQRL;
			break;
																												
		case SQ_CharType.MALAYSIAN_BLACK_GIANT_SQRL:
			rVal = MALAYSIAN_BLACK_GIANT_SQRL;
			break;
						
		case SQ_CharType.PALE_GIANT_SQRL:
			rVal = PALE_GIANT_SQRL;
			break;
						
		case SQ_CharType.ANDEAN_SQRL:
			rVal = ANDEAN_SQRL;
			break;
						
		case SQ_CharType.BOLIVIAN_SQRL:
			rVal = BOLIVIAN_SQRL;
			break;
						
		case SQ_CharType.BRAZILIAN_SQRL:
			rVal = BRAZILIAN_SQRL;
			break;
			
		case SQ_CharType.CHIPMUNK:
			rVal = CHIPMUNK;
			break;
			
		case SQ_CharType.MARMOT:
			rVal = MARMOT;
			break;
			
		case SQ_CharType.RABBIT:
			rVal = RABBIT;
			break;
			
		case SQ_CharType.CAPYBARA:
			rVal = CAPYBARA;
			break;
			
		case SQ_CharType.CHINCHILLA:
			rVal = CHINCHILLA;
			break;
			
		case SQ_CharType.BEAVER:
			rVal = BEAVER;
			break;
		
		case SQ_CharType.MARA:
			rVal = MARA;
			break;
			
		case SQ_CharType.TREX_CAT:
			rVal = TREX_CAT;
			break;
		
		case SQ_CharType.TYRANNOSAURUS_REX:
			rVal = TYRANNOSAURUS_REX;
			break;
		
		case SQ_CharType.GIGANOTOSAURUS:
			rVal = GIGANOTOSAURUS;
			break;
			
		case SQ_CharType.PLUM:
			rVal = PLUM;
			break;
			
		
		case SQ_CharType.ALPACA:
			rVal = ALPACA;
			break;
			
		case SQ_CharType.RANDOM:
			rVal = RANDOM;
			break;
		}
		
		// Returns the copied record, or the all-empty one when no case matched.
		return rVal;
	}
	
	//---------------------------------------------
	public string CharTypeToNameString(SQ_CharType dType)
	{
		// Returned as is for any type with no case below.
		string rVal = string.Empty;
		
		// Mirrors the switch in CharTypeToCharData but reads only dName, so the result equals
		// CharTypeToCharData(dType).dName; both switches must be kept in step.
		switch(dType)
		{
		case SQ_CharType.NONE:
			rVal = NONE.dName;
			break;
			
		case SQ_CharType.UNKNOWN:
			rVal = UNKNOWN.dName;
			break;
			
		case SQ_CharType.SQUIRREL:
			rVal = SQUIRREL.dName;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_BLUE:
			rVal = SQUIRREL_TINT_BLUE.dName;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_CYAN:
			rVal = SQUIRREL_TINT_CYAN.dName;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_GREEN:
			rVal = SQUIRREL_TINT_GREEN.dName;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_MAGENTA:
			rVal = SQUIRREL_TINT_MAGENTA.dName;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_RED:
			rVal = SQUIRREL_TINT_RED.dName;
			break;
			
		case SQ_CharType.SQUIRREL_TINT_YELLOW:
			rVal = SQUIRREL_TINT_YELLOW.dName;
			break;
			
			
		case SQ_CharType.RED_SQRL:
			rVal = RED_SQRL.dName;
			break;
			
		case SQ_CharType.FOX_SQRL:
			rVal = FOX_SQRL.dName;
			break;
		
		case SQ_CharType.EASTERN_GREY_SQRL:
			rVal = EASTERN_GREY_SQRL.dName;
			break;
			
		case SQ_CharType.SOUTHERN_FLYING_SQRL:
			rVal = SOUTHERN_FLYING_SQRL.dName;
			break;
			
		case SQ_CharType.ABERT_SQRL:
			rVal = ABERT_SQRL.dName;
			break;
		
		case SQ_CharType.AMERICAN_RED_SQRL:
			rVal = AMERICAN_RED_SQRL.dName;
			break;
		
		case SQ_CharType.NORTHERN_FLYING_SQRL:
			rVal = NORTHERN_FLYING_SQRL.dName;
			break;
		
		case SQ_CharType.INDIAN_GIANT_SQRL:
			rVal = INDIAN_GIANT_SQRL.dName;
			break;
			
						
		case SQ_CharType.INDIAN_GIANT_FLYING_SQRL:
			rVal = INDIAN_GIANT_FLYING_SQRL.dName;
			break;
						
		case SQ_CharType.INDONESIAN_GIANT_SQRL:
			rVal = INDONESIAN_GIANT_SQRL.dName;
			break;	
						
		case SQ_CharType.AFRICAN_GREEN_BUSH_SQRL:
			rVal = AFRICAN_GREEN_BUSH_SQRL.dName;
			break;
						
		case SQ_CharType.AFRICAN_SMITHS_BUSH_SQRL:
			rVal = AFRICAN_SMITHS_BUSH_SQRL.dName;
			break;
						
		case SQ_CharType.FRANKLINS_GROUND_SQRL:
			rVal = FRANKLINS_GROUND_SQRL.dName;
			break;	
																																							
		case SQ_CharType.MALAYSIAN_BLACK_GIANT_SQRL:
			rVal = MALAYSIAN_BLACK_GIANT_SQRL.dName;
			break;
						
		case SQ_CharType.PALE_GIANT_SQRL:
			rVal = PALE_GIANT_SQRL.dName;
			break;
						
		case SQ_CharType.ANDEAN_SQRL:
			rVal = ANDEAN_SQRL.dName;
			break;
						
		case SQ_CharType.BOLIVIAN_SQRL:
			rVal = BOLIVIAN_SQRL.dName;
			break;
						
		case SQ_CharType.BRAZILIAN_SQRL:
			rVal = BRAZILIAN_SQRL.dName;
			break;
			
		case SQ_CharType.CHIPMUNK:
			rVal = CHIPMUNK.dName;
			break;
			
		case SQ_CharType.MARMOT:
			rVal = MARMOT.dName;
			break;
			
		case SQ_CharType.RABBIT:
			rVal = RABBIT.dName;
			break;
			
		case SQ_CharType.CAPYBARA:
			rVal = CAPYBARA.dName;
			break;
			
		case SQ_CharType.CHINCHILLA:
			rVal = CHINCHILLA.dName;
			break;
			
		case SQ_CharType.BEAVER:
			rVal = BEAVER.dName;
			break;
		
		case SQ_CharType.MARA:
			rVal = MARA.dName;
			break;
			
		case SQ_CharType.TREX_CAT:
			rVal = TREX_CAT.dName;
			break;

		case SQ_CharType.TYRANNOSAURUS_REX:
			rVal = TYRANNOSAURUS_REX.dName;
			break;
		
		case SQ_CharType.GIGANOTOSAURUS:
			rVal = GIGANOTOSAURUS.dName;
			break;
			
		case SQ_CharType.PLUM:
			rVal = PLUM.dName;
			break;
		
		case SQ_CharType.ALPACA:
			rVal = ALPACA.dName;
			break;
			
		case SQ_CharType.RANDOM:
			rVal = RANDOM.dName;
			break;
		}
		
		return rVal;
	}
	
	//---------------------------------------------
	public GameObject CharTypeToPrefab(SQ_CharType dType)
	{
		// Stays null when no prefab name matches, so callers must check the result before
		// instantiating it.
		GameObject rVal = null;
		
		
		// Builds the lookup name; RED_SQRL gives "red_squirrel" and then
		// "sq_plyr_red_squirrel_pre". A type with no name case yields "sq_plyr__pre", and a type
		// whose record is still unfilled yields a null dName, which makes ToLower throw.
		string tempName = "sq_plyr_" + CharTypeToNameString(dType).ToLower() + "_pre";
		// Removes " rex", with its leading space, from the lowercased name; none of the dName
		// values set in InitData contain that text, so it changes none of them.
		tempName = tempName.Replace(" rex", string.Empty);
		// Logs the searched name on every call.
		Debug.Log("Looking for " + tempName + " to pass back prefab");
		
		// Linear scan in list order; the first prefab whose name matches wins, and an empty slot
		// in the list makes the name access throw.
		for(int i = 0; i < charPrefabs.Count; i++)
		{
			if(charPrefabs[i].name == tempName)
			{
				rVal = charPrefabs[i];
				break;
			}
		}
		
		return rVal;
	}
	
	//---------------------------------------------
	public int CharTypeToInt(SQ_CharType dType)
	{
		// IndexOf returns the first position, so if a type appears twice in the list, the later
		// copy is never reported.
		int rVal = availableCharTypes.IndexOf(dType);
		
		// A type missing from the list maps to 0, the same as the first entry; with the list
		// [SQUIRREL, FOX_SQRL], RABBIT gives 0 and IntToCharType(0) returns SQUIRREL.
		return rVal < 0 ? 0 : rVal;
	}
	
	//---------------------------------------------
	public SQ_CharType GetRandomCharType(bool useRangeLimit = false)
	{
		// Stays 0 when the list is empty or the range check fails, so those cases fall back to the
		// first entry.
		int randomInt = 0;
		
		if(availableCharTypes.Count > 0)
		{
			if(useRangeLimit)
			{
				// Only y is checked against the list length; with (7, 10) the list needs at least
				// 11 entries, otherwise index 0 is used. x is not checked against zero or against
				// y.
				if(startingRange.y <= availableCharTypes.Count-1)
				{
					// The integer overload of Random.Range excludes its maximum, so +1 makes y
					// inclusive; the casts truncate, so a y of 10.9 still caps the range at 10.
					randomInt = Random.Range((int)startingRange.x, (int)startingRange.y + 1);
				}
			}
			else
			{
				// Uniform over every list position from 0 to Count - 1.
				randomInt = Random.Range(0, availableCharTypes.Count);
			}
		}
		
		
		// This default is replaced by the next line; when the list is empty, IntToCharType
		// supplies the same SQUIRREL fallback itself.
		SQ_CharType retVal = SQ_CharType.SQUIRREL;
		retVal = IntToCharType(randomInt);
		
		return retVal;
	}
	
	//---------------------------------------------
	public SQ_CharType IntToCharType(int rand)
	{
		// Returned when availableCharTypes is empty, whatever value rand has.
		SQ_CharType rVal = SQ_CharType.SQUIRREL;
		
		if(availableCharTypes.Count > 0)
		{
			// rand is not bounds-checked, so a value outside 0 to Count - 1 throws
			// ArgumentOutOfRangeException; CharTypeToInt and GetRandomCharType only produce
			// in-range values when their own checks pass.
			rVal = availableCharTypes[rand];
		}
		
		return rVal;
	}
}
