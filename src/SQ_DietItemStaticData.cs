/*
 * Holds a fixed table of 83 item records (name, a sequential dType, calories, dDiet, dPickup) and
 * answers lookups on it by SQ_ObjectiveType value. Start calls InitData, which writes every
 * record; until then the records hold null names and zeros. ObjectiveTypeToNameString switches on
 * the enum value, returns the matching name and also copies the whole record into the shared
 * privateTempData field. ObjectiveTypeToObjectiveData depends on that side effect: it calls the
 * name lookup first, then reads the shared field. ObjectiveTypeToPrefab turns the looked-up name
 * into a lowercase prefab name and searches objectivePrefabs for the first asset with exactly that
 * name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Must sit on a GameObject for Unity to call Start; the item values exist only after Start has run
/// or after InitData has been called directly.
/// </summary>
public class SQ_DietItemStaticData : MonoBehaviour {

	// Static Items
	public struct SQ_DietItemData
	{
		/// <summary>
		/// One record per item. Being a struct, it is copied on every assignment or return, so a
		/// caller's copy never changes the stored item field.
		/// </summary>
		public string dName;
		/// <summary>
		/// InitData sets this to the item's position in the field list, 0 for ACORN up to 82 for
		/// WATERMELON; no lookup here reads it, they all switch on SQ_ObjectiveType instead.
		/// </summary>
		public int dType;
		/// <summary>
		/// InitData sets 500 for every item except COIN, which gets 0.
		/// </summary>
		public int dCalories;
		/// <summary>
		/// InitData only uses values 1 to 4 here, so a 0 read back from a lookup marks an enum
		/// value that no case handles.
		/// </summary>
		public int dDiet;
		/// <summary>
		/// Every item gets 0 here except ONION, which gets 2.
		/// </summary>
		public int dPickup;
	}

	/// <summary>
	/// Each of the 83 item fields below keeps its default values (null name, zero numbers) until
	/// InitData assigns it.
	/// </summary>
	public SQ_DietItemData ACORN;
	public SQ_DietItemData ALMOND;
	public SQ_DietItemData APPLE;
	public SQ_DietItemData AVOCADO;
	public SQ_DietItemData BANANA;
	public SQ_DietItemData BANANAS;
	public SQ_DietItemData BEE;
	public SQ_DietItemData BEETLE;
	public SQ_DietItemData BIRD;
	public SQ_DietItemData BLUEBERRIES;
	public SQ_DietItemData BOBATEA;
	public SQ_DietItemData BONES;
	public SQ_DietItemData BUN;
	public SQ_DietItemData BURRITO;
	public SQ_DietItemData BUTTERFLY;
	public SQ_DietItemData CAKE;
	public SQ_DietItemData CANTUNA;
	public SQ_DietItemData CARROT;
	public SQ_DietItemData CATERPILLAR;
	public SQ_DietItemData CHEESE;
	public SQ_DietItemData CHERIMOYA;
	public SQ_DietItemData CHERRY;
	public SQ_DietItemData CHILIPEPPER;
	public SQ_DietItemData CHIPS;
	public SQ_DietItemData COCONUT;
	public SQ_DietItemData COFFEE;
	public SQ_DietItemData COIN;
	public SQ_DietItemData COOKIE;
	public SQ_DietItemData CORN;
	public SQ_DietItemData DONUT;
	public SQ_DietItemData DRUMSTICK;
	public SQ_DietItemData EGGBIRD;
	public SQ_DietItemData EGG;
	public SQ_DietItemData EGGREPTILE;
	public SQ_DietItemData EGGPLANT;
	public SQ_DietItemData EMPANADA;
	public SQ_DietItemData ENERGYBAR;
	public SQ_DietItemData ENERGYDRINK;
	public SQ_DietItemData FLOWERBULB;
	public SQ_DietItemData FRIES;
	public SQ_DietItemData GRAPES;
	public SQ_DietItemData GRASS;
	public SQ_DietItemData GRASSHOPPER;
	public SQ_DietItemData GUMMYBEAR;
	public SQ_DietItemData HAMBURGER;
	public SQ_DietItemData HONEYCOMB;
	public SQ_DietItemData ICECREAM;
	public SQ_DietItemData ICECREAMCONE;
	public SQ_DietItemData KRAKEN;
	public SQ_DietItemData LARVAE;
	public SQ_DietItemData LIZARD;
	public SQ_DietItemData LUNARMOTH;
	public SQ_DietItemData MOUSE;
	public SQ_DietItemData MUFFIN;
	public SQ_DietItemData MUSHROOM;
	public SQ_DietItemData MUSHROOMSMALL;
	public SQ_DietItemData NOODLES;
	public SQ_DietItemData ONION;
	public SQ_DietItemData ORANGE;
	public SQ_DietItemData PEANUT;
	public SQ_DietItemData PEAR;
	public SQ_DietItemData PEPPER;
	public SQ_DietItemData PINEAPPLE;
	public SQ_DietItemData PINECONE;
	public SQ_DietItemData PIRAHNA;
	public SQ_DietItemData PIZZA;
	public SQ_DietItemData POOP;
	public SQ_DietItemData PUMPKIN;
	public SQ_DietItemData RADISH;
	public SQ_DietItemData RASPBERRY;
	public SQ_DietItemData SANDWITCH;
	public SQ_DietItemData SNAKE;
	public SQ_DietItemData SODACAN;
	public SQ_DietItemData STEAK;
	public SQ_DietItemData STRAWBERRY;
	public SQ_DietItemData SUSHI;
	public SQ_DietItemData TACO;
	public SQ_DietItemData TEA;
	public SQ_DietItemData TOAST;
	public SQ_DietItemData TREEBARK;
	public SQ_DietItemData TREESTICK;
	public SQ_DietItemData WALNUT;
	public SQ_DietItemData WATERMELON;

	/// <summary>
	/// Only its Count is read, as the loop bound in ObjectiveTypeToPrefab; its elements are never
	/// examined in this class.
	/// </summary>
	public List<SQ_ObjectiveType> availableObjectiveTypes = new List<SQ_ObjectiveType>();
	/// <summary>
	/// Searched by name in ObjectiveTypeToPrefab at indexes 0 up to availableObjectiveTypes.Count -
	/// 1, so it needs at least that many entries, each named in the lowercase
	/// sq_pck_&lt;name&gt;_pre form to be found.
	/// </summary>
	public List<GameObject> objectivePrefabs = new List<GameObject>();


	// Use this for initialization
	void Start () 
	{
		// Runs once when the component starts; a lookup made earlier, for example from another
		// script's Awake, sees null names and zero values.
		InitData();
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// Assigns all five fields of each item in turn with constants, so calling it again rewrites
	/// the same values and leaves the table unchanged.
	/// </summary>
	public void InitData()
	{
		// Names set here feed both the returned display string and the prefab search, so ACORN is
		// matched to sq_pck_acorn_pre; renaming an item here also changes which prefab it finds.
		ACORN.dName="Acorn";
		ACORN.dType=0;
		// 500 is the calorie value given to every item except COIN.
		ACORN.dCalories=500;
		ACORN.dDiet=3;
		ACORN.dPickup=0;


		ALMOND.dName="Almond";
		ALMOND.dType=1;
		ALMOND.dCalories=500;
		ALMOND.dDiet=3;
		ALMOND.dPickup=0;

		APPLE.dName="Apple";
		APPLE.dType=2;
		APPLE.dCalories=500;
		APPLE.dDiet=3;
		APPLE.dPickup=0;

		AVOCADO.dName="Avocado";
		AVOCADO.dType=3;
		AVOCADO.dCalories=500;
		AVOCADO.dDiet=3;
		AVOCADO.dPickup=0;

		// BANANA and BANANAS are separate records with separate prefab names, sq_pck_banana_pre
		// and sq_pck_bananas_pre.
		BANANA.dName="Banana";
		BANANA.dType=4;
		BANANA.dCalories=500;
		BANANA.dDiet=3;
		BANANA.dPickup=0;

		BANANAS.dName="Bananas";
		BANANAS.dType=5;
		BANANAS.dCalories=500;
		BANANAS.dDiet=3;
		BANANAS.dPickup=0;

		BEE.dName="Bee";
		BEE.dType=6;
		BEE.dCalories=500;
		// BEE opens the dDiet 4 group, which holds only BEE, BEETLE, BUTTERFLY, CATERPILLAR,
		// GRASSHOPPER, LARVAE and LUNARMOTH.
		BEE.dDiet=4;
		BEE.dPickup=0;

		BEETLE.dName="Beetle";
		BEETLE.dType=7;
		BEETLE.dCalories=500;
		BEETLE.dDiet=4;
		BEETLE.dPickup=0;

		BIRD.dName="Bird";
		BIRD.dType=8;
		BIRD.dCalories=500;
		// dDiet 2 is shared by exactly ten items: BIRD, BONES, CANTUNA, DRUMSTICK, KRAKEN, LIZARD,
		// MOUSE, PIRAHNA, SNAKE and STEAK.
		BIRD.dDiet=2;
		BIRD.dPickup=0;

		BLUEBERRIES.dName="Blueberries";
		BLUEBERRIES.dType=9;
		BLUEBERRIES.dCalories=500;
		BLUEBERRIES.dDiet=3;
		BLUEBERRIES.dPickup=0;

		// A space in the name stays in the prefab search, so Boba Tea is matched against
		// sq_pck_boba tea_pre.
		BOBATEA.dName="Boba Tea";
		BOBATEA.dType=10;
		BOBATEA.dCalories=500;
		// Items outside the dDiet 2 and 4 groups use either 1, as here, or 3.
		BOBATEA.dDiet=1;
		BOBATEA.dPickup=0;

		BONES.dName="Bones";
		BONES.dType=11;
		BONES.dCalories=500;
		BONES.dDiet=2;
		BONES.dPickup=0;

		BUN.dName="Bun";
		BUN.dType=12;
		BUN.dCalories=500;
		BUN.dDiet=1;
		BUN.dPickup=0;

		BURRITO.dName="Burrito";
		BURRITO.dType=13;
		BURRITO.dCalories=500;
		BURRITO.dDiet=1;
		BURRITO.dPickup=0;

		BUTTERFLY.dName="Butterfly";
		BUTTERFLY.dType=14;
		BUTTERFLY.dCalories=500;
		BUTTERFLY.dDiet=4;
		BUTTERFLY.dPickup=0;

		CAKE.dName="Cake";
		CAKE.dType=15;
		CAKE.dCalories=500;
		CAKE.dDiet=1;
		CAKE.dPickup=0;

		// The display name differs from the field name, so the prefab searched for CANTUNA is
		// sq_pck_can of tuna_pre, not sq_pck_cantuna_pre.
		CANTUNA.dName="Can of Tuna";
		CANTUNA.dType=16;
		CANTUNA.dCalories=500;
		CANTUNA.dDiet=2;
		CANTUNA.dPickup=0;

		CARROT.dName="Carrot";
		CARROT.dType=17;
		CARROT.dCalories=500;
		CARROT.dDiet=3;
		CARROT.dPickup=0;

		CATERPILLAR.dName="Caterpillar";
		CATERPILLAR.dType=18;
		CATERPILLAR.dCalories=500;
		CATERPILLAR.dDiet=4;
		CATERPILLAR.dPickup=0;

		CHEESE.dName="Cheese";
		CHEESE.dType=19;
		CHEESE.dCalories=500;
		CHEESE.dDiet=1;
		CHEESE.dPickup=0;

		CHERIMOYA.dName="Cherimoya";
		CHERIMOYA.dType=20;
		CHERIMOYA.dCalories=500;
		CHERIMOYA.dDiet=3;
		CHERIMOYA.dPickup=0;

		CHERRY.dName="Cherry";
		CHERRY.dType=21;
		CHERRY.dCalories=500;
		CHERRY.dDiet=3;
		CHERRY.dPickup=0;

		CHILIPEPPER.dName="Chilipepper";
		CHILIPEPPER.dType=22;
		CHILIPEPPER.dCalories=500;
		CHILIPEPPER.dDiet=3;
		CHILIPEPPER.dPickup=0;

		// The slash stays in the search string, giving sq_pck_chips/crisps_pre.
		CHIPS.dName="Chips/Crisps";
		CHIPS.dType=23;
		CHIPS.dCalories=500;
		CHIPS.dDiet=3;
		CHIPS.dPickup=0;

		COCONUT.dName="Coconut";
		COCONUT.dType=24;
		COCONUT.dCalories=500;
		COCONUT.dDiet=3;
		COCONUT.dPickup=0;

		COFFEE.dName="Coffee";
		COFFEE.dType=25;
		COFFEE.dCalories=500;
		COFFEE.dDiet=3;
		COFFEE.dPickup=0;

		COIN.dName="Coin";
		COIN.dType=26;
		// COIN is the only item with 0 calories, the same value a failed lookup returns.
		COIN.dCalories=0;
		COIN.dDiet=3;
		COIN.dPickup=0;

		COOKIE.dName="Cookie";
		COOKIE.dType=27;
		COOKIE.dCalories=500;
		COOKIE.dDiet=1;
		COOKIE.dPickup=0;

		CORN.dName="Corn";
		CORN.dType=28;
		CORN.dCalories=500;
		CORN.dDiet=3;
		CORN.dPickup=0;

		DONUT.dName="Donut";
		DONUT.dType=29;
		DONUT.dCalories=500;
		DONUT.dDiet=1;
		DONUT.dPickup=0;

		// DRUMSTICK's prefab is searched as sq_pck_bird leg_pre because the name, not the field,
		// is used.
		DRUMSTICK.dName="Bird Leg";
		DRUMSTICK.dType=30;
		DRUMSTICK.dCalories=500;
		DRUMSTICK.dDiet=2;
		DRUMSTICK.dPickup=0;

		// EGGBIRD is numbered 31 and EGG 32, following declaration order rather than alphabetical
		// order.
		EGGBIRD.dName="Bird Egg";
		EGGBIRD.dType=31;
		EGGBIRD.dCalories=500;
		EGGBIRD.dDiet=1;
		EGGBIRD.dPickup=0;

		EGG.dName="Egg";
		EGG.dType=32;
		EGG.dCalories=500;
		EGG.dDiet=1;
		EGG.dPickup=0;

		EGGREPTILE.dName="Reptile Egg";
		EGGREPTILE.dType=33;
		EGGREPTILE.dCalories=500;
		EGGREPTILE.dDiet=1;
		EGGREPTILE.dPickup=0;

		EGGPLANT.dName="Eggplant";
		EGGPLANT.dType=34;
		EGGPLANT.dCalories=500;
		EGGPLANT.dDiet=3;
		EGGPLANT.dPickup=0;

		EMPANADA.dName="Empanada";
		EMPANADA.dType=35;
		EMPANADA.dCalories=500;
		EMPANADA.dDiet=1;
		EMPANADA.dPickup=0;

		ENERGYBAR.dName="Energy Bar";
		ENERGYBAR.dType=36;
		ENERGYBAR.dCalories=500;
		ENERGYBAR.dDiet=1;
		ENERGYBAR.dPickup=0;

		ENERGYDRINK.dName="Energy Drink";
		ENERGYDRINK.dType=37;
		ENERGYDRINK.dCalories=500;
		ENERGYDRINK.dDiet=1;
		ENERGYDRINK.dPickup=0;

		FLOWERBULB.dName="Flower Bulb";
		FLOWERBULB.dType=38;
		FLOWERBULB.dCalories=500;
		FLOWERBULB.dDiet=3;
		FLOWERBULB.dPickup=0;

		// FRIES resolves to sq_pck_fries/chips_pre, which stays distinct from CHIPS'
		// sq_pck_chips/crisps_pre.
		FRIES.dName="Fries/Chips";
		FRIES.dType=39;
		FRIES.dCalories=500;
		FRIES.dDiet=3;
		FRIES.dPickup=0;

		GRAPES.dName="Grapes";
		GRAPES.dType=40;
		GRAPES.dCalories=500;
		GRAPES.dDiet=3;
		GRAPES.dPickup=0;

		GRASS.dName="Grass";
		GRASS.dType=41;
		GRASS.dCalories=500;
		GRASS.dDiet=3;
		GRASS.dPickup=0;

		GRASSHOPPER.dName="Grasshopper";
		GRASSHOPPER.dType=42;
		GRASSHOPPER.dCalories=500;
		GRASSHOPPER.dDiet=4;
		GRASSHOPPER.dPickup=0;

		GUMMYBEAR.dName="Gummybear";
		GUMMYBEAR.dType=43;
		GUMMYBEAR.dCalories=500;
		GUMMYBEAR.dDiet=1;
		GUMMYBEAR.dPickup=0;

		HAMBURGER.dName="Hamburger";
		HAMBURGER.dType=44;
		HAMBURGER.dCalories=500;
		HAMBURGER.dDiet=1;
		HAMBURGER.dPickup=0;

		HONEYCOMB.dName="Honeycomb";
		HONEYCOMB.dType=45;
		HONEYCOMB.dCalories=500;
		HONEYCOMB.dDiet=1;
		HONEYCOMB.dPickup=0;

		ICECREAM.dName="Icecream";
		ICECREAM.dType=46;
		ICECREAM.dCalories=500;
		ICECREAM.dDiet=1;
		ICECREAM.dPickup=0;

		// The two-word name makes the prefab search sq_pck_icecream cone_pre, while ICECREAM uses
		// sq_pck_icecream_pre.
		ICECREAMCONE.dName="Icecream Cone";
		ICECREAMCONE.dType=47;
		ICECREAMCONE.dCalories=500;
		ICECREAMCONE.dDiet=1;
		ICECREAMCONE.dPickup=0;

		// KRAKEN's prefab name is sq_pck_kraken squid_pre.
		KRAKEN.dName="Kraken Squid";
		KRAKEN.dType=48;
		KRAKEN.dCalories=500;
		KRAKEN.dDiet=2;
		KRAKEN.dPickup=0;

		LARVAE.dName="Larvae";
		LARVAE.dType=49;
		LARVAE.dCalories=500;
		LARVAE.dDiet=4;
		LARVAE.dPickup=0;

		LIZARD.dName="Lizard";
		LIZARD.dType=50;
		LIZARD.dCalories=500;
		LIZARD.dDiet=2;
		LIZARD.dPickup=0;

		LUNARMOTH.dName="Lunar Moth";
		LUNARMOTH.dType=51;
		LUNARMOTH.dCalories=500;
		LUNARMOTH.dDiet=4;
		LUNARMOTH.dPickup=0;

		MOUSE.dName="Mouse";
		MOUSE.dType=52;
		MOUSE.dCalories=500;
		MOUSE.dDiet=2;
		MOUSE.dPickup=0;

		MUFFIN.dName="Muffin";
		MUFFIN.dType=53;
		MUFFIN.dCalories=500;
		MUFFIN.dDiet=1;
		MUFFIN.dPickup=0;

		MUSHROOM.dName="Mushroom";
		MUSHROOM.dType=54;
		MUSHROOM.dCalories=500;
		MUSHROOM.dDiet=3;
		MUSHROOM.dPickup=0;

		// Searched as sq_pck_mushroom small_pre.
		MUSHROOMSMALL.dName="Mushroom Small";
		MUSHROOMSMALL.dType=55;
		MUSHROOMSMALL.dCalories=500;
		MUSHROOMSMALL.dDiet=3;
		MUSHROOMSMALL.dPickup=0;

		NOODLES.dName="Noodles";
		NOODLES.dType=56;
		NOODLES.dCalories=500;
		NOODLES.dDiet=1;
		NOODLES.dPickup=0;

		ONION.dName="Onion";
		ONION.dType=57;
		ONION.dCalories=500;
		ONION.dDiet=3;
		// ONION is the only item with a nonzero dPickup.
		ONION.dPickup=2;

		ORANGE.dName="Orange";
		ORANGE.dType=58;
		ORANGE.dCalories=500;
		ORANGE.dDiet=3;
		ORANGE.dPickup=0;

		PEANUT.dName="Peanut";
		PEANUT.dType=59;
		PEANUT.dCalories=500;
		PEANUT.dDiet=3;
		PEANUT.dPickup=0;

		PEAR.dName="Pear";
		PEAR.dType=60;
		PEAR.dCalories=500;
		PEAR.dDiet=3;
		PEAR.dPickup=0;

		PEPPER.dName="Pepper";
		PEPPER.dType=61;
		PEPPER.dCalories=500;
		PEPPER.dDiet=3;
		PEPPER.dPickup=0;

		PINEAPPLE.dName="Pineapple";
		PINEAPPLE.dType=62;
		PINEAPPLE.dCalories=500;
		PINEAPPLE.dDiet=3;
		PINEAPPLE.dPickup=0;

		PINECONE.dName="Pinecone";
		PINECONE.dType=63;
		PINECONE.dCalories=500;
		PINECONE.dDiet=3;
		PINECONE.dPickup=0;

		PIRAHNA.dName="Pirahna";
		PIRAHNA.dType=64;
		PIRAHNA.dCalories=500;
		PIRAHNA.dDiet=2;
		PIRAHNA.dPickup=0;

		PIZZA.dName="Pizza";
		PIZZA.dType=65;
		PIZZA.dCalories=500;
		PIZZA.dDiet=1;
		PIZZA.dPickup=0;

		POOP.dName="Poop";
		POOP.dType=66;
		POOP.dCalories=500;
		POOP.dDiet=1;
		POOP.dPickup=0;

		PUMPKIN.dName="Pumpkin";
		PUMPKIN.dType=67;
		PUMPKIN.dCalories=500;
		PUMPKIN.dDiet=3;
		PUMPKIN.dPickup=0;

		RADISH.dName="Radish";
		RADISH.dType=68;
		RADISH.dCalories=500;
		RADISH.dDiet=3;
		RADISH.dPickup=0;

		RASPBERRY.dName="Raspberry";
		RASPBERRY.dType=69;
		RASPBERRY.dCalories=500;
		RASPBERRY.dDiet=3;
		RASPBERRY.dPickup=0;

		// The name is used exactly as stored, so the prefab searched for is sq_pck_sandwitch_pre.
		SANDWITCH.dName="Sandwitch";
		SANDWITCH.dType=70;
		SANDWITCH.dCalories=500;
		SANDWITCH.dDiet=1;
		SANDWITCH.dPickup=0;

		SNAKE.dName="Snake";
		SNAKE.dType=71;
		SNAKE.dCalories=500;
		SNAKE.dDiet=2;
		SNAKE.dPickup=0;

		SODACAN.dName="Soda Pop";
		SODACAN.dType=72;
		SODACAN.dCalories=500;
		SODACAN.dDiet=1;
		SODACAN.dPickup=0;

		STEAK.dName="Steak";
		STEAK.dType=73;
		STEAK.dCalories=500;
		STEAK.dDiet=2;
		STEAK.dPickup=0;

		STRAWBERRY.dName="Strawberry";
		STRAWBERRY.dType=74;
		STRAWBERRY.dCalories=500;
		STRAWBERRY.dDiet=3;
		STRAWBERRY.dPickup=0;

		SUSHI.dName="Sushi";
		SUSHI.dType=75;
		SUSHI.dCalories=500;
		SUSHI.dDiet=1;
		SUSHI.dPickup=0;

		TACO.dName="Taco";
		TACO.dType=76;
		TACO.dCalories=500;
		TACO.dDiet=1;
		TACO.dPickup=0;

		TEA.dName="Tea";
		TEA.dType=77;
		TEA.dCalories=500;
		TEA.dDiet=3;
		TEA.dPickup=0;

		TOAST.dName="Toast";
		TOAST.dType=78;
		TOAST.dCalories=500;
		TOAST.dDiet=1;
		TOAST.dPickup=0;

		TREEBARK.dName="Tree Bark";
		TREEBARK.dType=79;
		TREEBARK.dCalories=500;
		TREEBARK.dDiet=3;
		TREEBARK.dPickup=0;


		// TREESTICK's name is Stick, so its prefab is searched as sq_pck_stick_pre.
		TREESTICK.dName="Stick";
		TREESTICK.dType=80;
		TREESTICK.dCalories=500;
		TREESTICK.dDiet=3;
		TREESTICK.dPickup=0;

		WALNUT.dName="Walnut";
		WALNUT.dType=81;
		WALNUT.dCalories=500;
		WALNUT.dDiet=3;
		WALNUT.dPickup=0;

		// WATERMELON closes the sequence with dType 82, so the 83 items cover 0 to 82 without
		// gaps.
		WATERMELON.dName="Watermelon";
		WATERMELON.dType=82;
		WATERMELON.dCalories=500;
		WATERMELON.dDiet=3;
		WATERMELON.dPickup=0;
	}

	/// <summary>
	/// Shared scratch record. ObjectiveTypeToNameString overwrites it on every call and
	/// ObjectiveTypeToObjectiveData reads it right after its own call, so it always reflects the
	/// most recent name lookup, including those made by ObjectiveTypeToPrefab.
	/// </summary>
	private SQ_DietItemData privateTempData;
	/// <summary>
	/// Returns a copy of the record for dType. It runs the name lookup only for its side effect,
	/// discards the returned string, and copies privateTempData field by field.
	/// </summary>
	public SQ_DietItemData ObjectiveTypeToObjectiveData(SQ_ObjectiveType dType)
	{
		// These zero defaults are needed because C# requires every field of a local struct to be
		// assigned before the struct is returned; the copy below overwrites all of them.
		SQ_DietItemData returnData;
		returnData.dName=string.Empty;
		returnData.dType=0;
		returnData.dCalories=0;
		returnData.dDiet=0;
		returnData.dPickup=0;

		// Must run before the copy below, because it is the only place privateTempData is written.
		// For an enum value with no case, privateTempData becomes an empty name and zeros, and the
		// result does too.
		ObjectiveTypeToNameString(dType);
		returnData.dName=privateTempData.dName;
		returnData.dType=privateTempData.dType;
		returnData.dCalories=privateTempData.dCalories;
		returnData.dDiet=privateTempData.dDiet;
		returnData.dPickup=privateTempData.dPickup;

		// Example: APPLE after InitData returns Apple, dType 2, 500 calories, dDiet 3, dPickup 0.
		return returnData;
	}

	/// <summary>
	/// Maps an enum value to its item's display name through one switch case per item, and leaves a
	/// copy of the full record in privateTempData for ObjectiveTypeToObjectiveData.
	/// </summary>
	public string ObjectiveTypeToNameString(SQ_ObjectiveType dType)
	{
		// Stays empty when dType matches no case, since the switch has no default branch; for a
		// matched case before InitData it becomes null.
		string returnString = string.Empty;
		SQ_DietItemData returnData;
		returnData.dName=string.Empty;
		returnData.dType=0;
		returnData.dCalories=0;
		returnData.dDiet=0;
		returnData.dPickup=0;

		// Each case reads one item field by name, so the link from enum value to item exists only
		// in these case labels; adding an item needs a field, an InitData block and a case here.
		switch(dType)
		{
		case SQ_ObjectiveType.ACORN:
			// The chained assignment gives returnString and returnData.dName the same string.
			returnString=returnData.dName=ACORN.dName;
			returnData.dType=ACORN.dType;
			returnData.dCalories=ACORN.dCalories;
			returnData.dDiet=ACORN.dDiet;
			returnData.dPickup=ACORN.dPickup;
			break;
		case SQ_ObjectiveType.ALMOND:
			returnString=returnData.dName=ALMOND.dName;
			returnData.dType=ALMOND.dType;
			returnData.dCalories=ALMOND.dCalories;
			returnData.dDiet=ALMOND.dDiet;
			returnData.dPickup=ALMOND.dPickup;
			break;
		case SQ_ObjectiveType.APPLE:
			returnString=returnData.dName=APPLE.dName;
			returnData.dType=APPLE.dType;
			returnData.dCalories=APPLE.dCalories;
			returnData.dDiet=APPLE.dDiet;
			returnData.dPickup=APPLE.dPickup;
			break;
		case SQ_ObjectiveType.AVOCADO:
			returnString=returnData.dName=AVOCADO.dName;
			returnData.dType=AVOCADO.dType;
			returnData.dCalories=AVOCADO.dCalories;
			returnData.dDiet=AVOCADO.dDiet;
			returnData.dPickup=AVOCADO.dPickup;
			break;
		case SQ_ObjectiveType.BANANA:
			returnString=returnData.dName=BANANA.dName;
			returnData.dType=BANANA.dType;
			returnData.dCalories=BANANA.dCalories;
			returnData.dDiet=BANANA.dDiet;
			returnData.dPickup=BANANA.dPickup;
			break;
		case SQ_ObjectiveType.BANANAS:
			returnString=returnData.dName=BANANAS.dName;
			returnData.dType=BANANAS.dType;
			returnData.dCalories=BANANAS.dCalories;
			returnData.dDiet=BANANAS.dDiet;
			returnData.dPickup=BANANAS.dPickup;
			break;
		case SQ_ObjectiveType.BEE:
			returnString=returnData.dName=BEE.dName;
			returnData.dType=BEE.dType;
			returnData.dCalories=BEE.dCalories;
			returnData.dDiet=BEE.dDiet;
			returnData.dPickup=BEE.dPickup;
			break;
		case SQ_ObjectiveType.BEETLE:
			returnString=returnData.dName=BEETLE.dName;
			returnData.dType=BEETLE.dType;
			returnData.dCalories=BEETLE.dCalories;
			returnData.dDiet=BEETLE.dDiet;
			returnData.dPickup=BEETLE.dPickup;
			break;
		case SQ_ObjectiveType.BIRD:
			returnString=returnData.dName=BIRD.dName;
			returnData.dType=BIRD.dType;
			returnData.dCalories=BIRD.dCalories;
			returnData.dDiet=BIRD.dDiet;
			returnData.dPickup=BIRD.dPickup;
			break;
		case SQ_ObjectiveType.BLUEBERRIES:
			returnString=returnData.dName=BLUEBERRIES.dName;
			returnData.dType=BLUEBERRIES.dType;
			returnData.dCalories=BLUEBERRIES.dCalories;
			returnData.dDiet=BLUEBERRIES.dDiet;
			returnData.dPickup=BLUEBERRIES.dPickup;
			break;
		case SQ_ObjectiveType.BOBATEA:
			returnString=returnData.dName=BOBATEA.dName;
			returnData.dType=BOBATEA.dType;
			returnData.dCalories=BOBATEA.dCalories;
			returnData.dDiet=BOBATEA.dDiet;
			returnData.dPickup=BOBATEA.dPickup;
			break;
		case SQ_ObjectiveType.BONES:
			returnString=returnData.dName=BONES.dName;
			returnData.dType=BONES.dType;
			returnData.dCalories=BONES.dCalories;
			returnData.dDiet=BONES.dDiet;
			returnData.dPickup=BONES.dPickup;
			break;
		case SQ_ObjectiveType.BUN:
			returnString=returnData.dName=BUN.dName;
			returnData.dType=BUN.dType;
			returnData.dCalories=BUN.dCalories;
			returnData.dDiet=BUN.dDiet;
			returnData.dPickup=BUN.dPickup;
			break;
		case SQ_ObjectiveType.BURRITO:
			returnString=returnData.dName=BURRITO.dName;
			returnData.dType=BURRITO.dType;
			returnData.dCalories=BURRITO.dCalories;
			returnData.dDiet=BURRITO.dDiet;
			returnData.dPickup=BURRITO.dPickup;
			break;
		case SQ_ObjectiveType.BUTTERFLY:
			returnString=returnData.dName=BUTTERFLY.dName;
			returnData.dType=BUTTERFLY.dType;
			returnData.dCalories=BUTTERFLY.dCalories;
			returnData.dDiet=BUTTERFLY.dDiet;
			returnData.dPickup=BUTTERFLY.dPickup;
			break;
		case SQ_ObjectiveType.CAKE:
			returnString=returnData.dName=CAKE.dName;
			returnData.dType=CAKE.dType;
			returnData.dCalories=CAKE.dCalories;
			returnData.dDiet=CAKE.dDiet;
			returnData.dPickup=CAKE.dPickup;
			break;
		case SQ_ObjectiveType.CANTUNA:
			returnString=returnData.dName=CANTUNA.dName;
			returnData.dType=CANTUNA.dType;
			returnData.dCalories=CANTUNA.dCalories;
			returnData.dDiet=CANTUNA.dDiet;
			returnData.dPickup=CANTUNA.dPickup;
			break;
		case SQ_ObjectiveType.CARROT:
			returnString=returnData.dName=CARROT.dName;
			returnData.dType=CARROT.dType;
			returnData.dCalories=CARROT.dCalories;
			returnData.dDiet=CARROT.dDiet;
			returnData.dPickup=CARROT.dPickup;
			break;
		case SQ_ObjectiveType.CATERPILLAR:
			returnString=returnData.dName=CATERPILLAR.dName;
			returnData.dType=CATERPILLAR.dType;
			returnData.dCalories=CATERPILLAR.dCalories;
			returnData.dDiet=CATERPILLAR.dDiet;
			returnData.dPickup=CATERPILLAR.dPickup;
			break;
		case SQ_ObjectiveType.CHEESE:
			returnString=returnData.dName=CHEESE.dName;
			returnData.dType=CHEESE.dType;
			returnData.dCalories=CHEESE.dCalories;
			returnData.dDiet=CHEESE.dDiet;
			returnData.dPickup=CHEESE.dPickup;
			break;
		case SQ_ObjectiveType.CHERIMOYA:
			returnString=returnData.dName=CHERIMOYA.dName;
			returnData.dType=CHERIMOYA.dType;
			returnData.dCalories=CHERIMOYA.dCalories;
			returnData.dDiet=CHERIMOYA.dDiet;
			returnData.dPickup=CHERIMOYA.dPickup;
			break;
		case SQ_ObjectiveType.CHERRY:
			returnString=returnData.dName=CHERRY.dName;
			returnData.dType=CHERRY.dType;
			returnData.dCalories=CHERRY.dCalories;
			returnData.dDiet=CHERRY.dDiet;
			returnData.dPickup=CHERRY.dPickup;
			break;
		case SQ_ObjectiveType.CHILIPEPPER:
			returnString=returnData.dName=CHILIPEPPER.dName;
			returnData.dType=CHILIPEPPER.dType;
			returnData.dCalories=CHILIPEPPER.dCalories;
			returnData.dDiet=CHILIPEPPER.dDiet;
			returnData.dPickup=CHILIPEPPER.dPickup;
			break;
		case SQ_ObjectiveType.CHIPS:
			returnString=returnData.dName=CHIPS.dName;
			returnData.dType=CHIPS.dType;
			returnData.dCalories=CHIPS.dCalories;
			returnData.dDiet=CHIPS.dDiet;
			returnData.dPickup=CHIPS.dPickup;
			break;
		case SQ_ObjectiveType.COCONUT:
			returnString=returnData.dName=COCONUT.dName;
			returnData.dType=COCONUT.dType;
			returnData.dCalories=COCONUT.dCalories;
			returnData.dDiet=COCONUT.dDiet;
			returnData.dPickup=COCONUT.dPickup;
			break;
		case SQ_ObjectiveType.COFFEE:
			returnString=returnData.dName=COFFEE.dName;
			returnData.dType=COFFEE.dType;
			returnData.dCalories=COFFEE.dCalories;
			returnData.dDiet=COFFEE.dDiet;
			returnData.dPickup=COFFEE.dPickup;
			break;
		// COIN yields 0 calories just like a miss, so only its name or dDiet 3 separates it from
		// an unmatched value.
		case SQ_ObjectiveType.COIN:
			returnString=returnData.dName=COIN.dName;
			returnData.dType=COIN.dType;
			returnData.dCalories=COIN.dCalories;
			returnData.dDiet=COIN.dDiet;
			returnData.dPickup=COIN.dPickup;
			break;
		case SQ_ObjectiveType.COOKIE:
			returnString=returnData.dName=COOKIE.dName;
			returnData.dType=COOKIE.dType;
			returnData.dCalories=COOKIE.dCalories;
			returnData.dDiet=COOKIE.dDiet;
			returnData.dPickup=COOKIE.dPickup;
			break;
		case SQ_ObjectiveType.CORN:
			returnString=returnData.dName=CORN.dName;
			returnData.dType=CORN.dType;
			returnData.dCalories=CORN.dCalories;
			returnData.dDiet=CORN.dDiet;
			returnData.dPickup=CORN.dPickup;
			break;
		case SQ_ObjectiveType.DONUT:
			returnString=returnData.dName=DONUT.dName;
			returnData.dType=DONUT.dType;
			returnData.dCalories=DONUT.dCalories;
			returnData.dDiet=DONUT.dDiet;
			returnData.dPickup=DONUT.dPickup;
			break;
		case SQ_ObjectiveType.DRUMSTICK:
			returnString=returnData.dName=DRUMSTICK.dName;
			returnData.dType=DRUMSTICK.dType;
			returnData.dCalories=DRUMSTICK.dCalories;
			returnData.dDiet=DRUMSTICK.dDiet;
			returnData.dPickup=DRUMSTICK.dPickup;
			break;
		// EGG is listed before EGGBIRD here although its field comes after; case order has no
		// effect on which case matches.
		case SQ_ObjectiveType.EGG:
			returnString=returnData.dName=EGG.dName;
			returnData.dType=EGG.dType;
			returnData.dCalories=EGG.dCalories;
			returnData.dDiet=EGG.dDiet;
			returnData.dPickup=EGG.dPickup;
			break;
		case SQ_ObjectiveType.EGGBIRD:
			returnString=returnData.dName=EGGBIRD.dName;
			returnData.dType=EGGBIRD.dType;
			returnData.dCalories=EGGBIRD.dCalories;
			returnData.dDiet=EGGBIRD.dDiet;
			returnData.dPickup=EGGBIRD.dPickup;
			break;
	case SQ_ObjectiveType.EGGREPTILE:
			returnString=returnData.dName=EGGREPTILE.dName;
			returnData.dType=EGGREPTILE.dType;
			returnData.dCalories=EGGREPTILE.dCalories;
			returnData.dDiet=EGGREPTILE.dDiet;
			returnData.dPickup=EGGREPTILE.dPickup;
			break;
		case SQ_ObjectiveType.EGGPLANT:
			returnString=returnData.dName=EGGPLANT.dName;
			returnData.dType=EGGPLANT.dType;
			returnData.dCalories=EGGPLANT.dCalories;
			returnData.dDiet=EGGPLANT.dDiet;
			returnData.dPickup=EGGPLANT.dPickup;
			break;
		case SQ_ObjectiveType.EMPANADA:
			returnString=returnData.dName=EMPANADA.dName;
			returnData.dType=EMPANADA.dType;
			returnData.dCalories=EMPANADA.dCalories;
			returnData.dDiet=EMPANADA.dDiet;
			returnData.dPickup=EMPANADA.dPickup;
			break;
		case SQ_ObjectiveType.ENERGYBAR:
			returnString=returnData.dName=ENERGYBAR.dName;
			returnData.dType=ENERGYBAR.dType;
			returnData.dCalories=ENERGYBAR.dCalories;
			returnData.dDiet=ENERGYBAR.dDiet;
			returnData.dPickup=ENERGYBAR.dPickup;
			break;
		case SQ_ObjectiveType.ENERGYDRINK:
			returnString=returnData.dName=ENERGYDRINK.dName;
			returnData.dType=ENERGYDRINK.dType;
			returnData.dCalories=ENERGYDRINK.dCalories;
			returnData.dDiet=ENERGYDRINK.dDiet;
			returnData.dPickup=ENERGYDRINK.dPickup;
			break;
		case SQ_ObjectiveType.FLOWERBULB:
			returnString=returnData.dName=FLOWERBULB.dName;
			returnData.dType=FLOWERBULB.dType;
			returnData.dCalories=FLOWERBULB.dCalories;
			returnData.dDiet=FLOWERBULB.dDiet;
			returnData.dPickup=FLOWERBULB.dPickup;
			break;
		case SQ_ObjectiveType.FRIES:
			returnString=returnData.dName=FRIES.dName;
			returnData.dType=FRIES.dType;
			returnData.dCalories=FRIES.dCalories;
			returnData.dDiet=FRIES.dDiet;
			returnData.dPickup=FRIES.dPickup;
			break;
		case SQ_ObjectiveType.GRAPES:
			returnString=returnData.dName=GRAPES.dName;
			returnData.dType=GRAPES.dType;
			returnData.dCalories=GRAPES.dCalories;
			returnData.dDiet=GRAPES.dDiet;
			returnData.dPickup=GRAPES.dPickup;
			break;
		case SQ_ObjectiveType.GRASS:
			returnString=returnData.dName=GRASS.dName;
			returnData.dType=GRASS.dType;
			returnData.dCalories=GRASS.dCalories;
			returnData.dDiet=GRASS.dDiet;
			returnData.dPickup=GRASS.dPickup;
			break;
		case SQ_ObjectiveType.GRASSHOPPER:
			returnString=returnData.dName=GRASSHOPPER.dName;
			returnData.dType=GRASSHOPPER.dType;
			returnData.dCalories=GRASSHOPPER.dCalories;
			returnData.dDiet=GRASSHOPPER.dDiet;
			returnData.dPickup=GRASSHOPPER.dPickup;
			break;
		case SQ_ObjectiveType.GUMMYBEAR:
			returnString=returnData.dName=GUMMYBEAR.dName;
			returnData.dType=GUMMYBEAR.dType;
			returnData.dCalories=GUMMYBEAR.dCalories;
			returnData.dDiet=GUMMYBEAR.dDiet;
			returnData.dPickup=GUMMYBEAR.dPickup;
			break;
		case SQ_ObjectiveType.HAMBURGER:
			returnString=returnData.dName=HAMBURGER.dName;
			returnData.dType=HAMBURGER.dType;
			returnData.dCalories=HAMBURGER.dCalories;
			returnData.dDiet=HAMBURGER.dDiet;
			returnData.dPickup=HAMBURGER.dPickup;
			break;
		case SQ_ObjectiveType.HONEYCOMB:
			returnString=returnData.dName=HONEYCOMB.dName;
			returnData.dType=HONEYCOMB.dType;
			returnData.dCalories=HONEYCOMB.dCalories;
			returnData.dDiet=HONEYCOMB.dDiet;
			returnData.dPickup=HONEYCOMB.dPickup;
			break;
		case SQ_ObjectiveType.ICECREAM:
			returnString=returnData.dName=ICECREAM.dName;
			returnData.dType=ICECREAM.dType;
			returnData.dCalories=ICECREAM.dCalories;
			returnData.dDiet=ICECREAM.dDiet;
			returnData.dPickup=ICECREAM.dPickup;
			break;
		case SQ_ObjectiveType.ICECREAMCONE:
			returnString=returnData.dName=ICECREAMCONE.dName;
			returnData.dType=ICECREAMCONE.dType;
			returnData.dCalories=ICECREAMCONE.dCalories;
			returnData.dDiet=ICECREAMCONE.dDiet;
			returnData.dPickup=ICECREAMCONE.dPickup;
			break;
		case SQ_ObjectiveType.KRAKEN:
			returnString=returnData.dName=KRAKEN.dName;
			returnData.dType=KRAKEN.dType;
			returnData.dCalories=KRAKEN.dCalories;
			returnData.dDiet=KRAKEN.dDiet;
			returnData.dPickup=KRAKEN.dPickup;
			break;
		case SQ_ObjectiveType.LARVAE:
			returnString=returnData.dName=LARVAE.dName;
			returnData.dType=LARVAE.dType;
			returnData.dCalories=LARVAE.dCalories;
			returnData.dDiet=LARVAE.dDiet;
			returnData.dPickup=LARVAE.dPickup;
			break;
		case SQ_ObjectiveType.LIZARD:
			returnString=returnData.dName=LIZARD.dName;
			returnData.dType=LIZARD.dType;
			returnData.dCalories=LIZARD.dCalories;
			returnData.dDiet=LIZARD.dDiet;
			returnData.dPickup=LIZARD.dPickup;
			break;
		case SQ_ObjectiveType.LUNARMOTH:
			returnString=returnData.dName=LUNARMOTH.dName;
			returnData.dType=LUNARMOTH.dType;
			returnData.dCalories=LUNARMOTH.dCalories;
			returnData.dDiet=LUNARMOTH.dDiet;
			returnData.dPickup=LUNARMOTH.dPickup;
			break;
		case SQ_ObjectiveType.MOUSE:
			returnString=returnData.dName=MOUSE.dName;
			returnData.dType=MOUSE.dType;
			returnData.dCalories=MOUSE.dCalories;
			returnData.dDiet=MOUSE.dDiet;
			returnData.dPickup=MOUSE.dPickup;
			break;
		case SQ_ObjectiveType.MUFFIN:
			returnString=returnData.dName=MUFFIN.dName;
			returnData.dType=MUFFIN.dType;
			returnData.dCalories=MUFFIN.dCalories;
			returnData.dDiet=MUFFIN.dDiet;
			returnData.dPickup=MUFFIN.dPickup;
			break;
		case SQ_ObjectiveType.MUSHROOM:
			returnString=returnData.dName=MUSHROOM.dName;
			returnData.dType=MUSHROOM.dType;
			returnData.dCalories=MUSHROOM.dCalories;
			returnData.dDiet=MUSHROOM.dDiet;
			returnData.dPickup=MUSHROOM.dPickup;
			break;
		case SQ_ObjectiveType.MUSHROOMSMALL:
			returnString=returnData.dName=MUSHROOMSMALL.dName;
			returnData.dType=MUSHROOMSMALL.dType;
			returnData.dCalories=MUSHROOMSMALL.dCalories;
			returnData.dDiet=MUSHROOMSMALL.dDiet;
			returnData.dPickup=MUSHROOMSMALL.dPickup;
			break;
		case SQ_ObjectiveType.NOODLES:
			returnString=returnData.dName=NOODLES.dName;
			returnData.dType=NOODLES.dType;
			returnData.dCalories=NOODLES.dCalories;
			returnData.dDiet=NOODLES.dDiet;
			returnData.dPickup=NOODLES.dPickup;
			break;
		case SQ_ObjectiveType.ONION:
			returnString=returnData.dName=ONION.dName;
			returnData.dType=ONION.dType;
			returnData.dCalories=ONION.dCalories;
			returnData.dDiet=ONION.dDiet;
			returnData.dPickup=ONION.dPickup;
			break;
		case SQ_ObjectiveType.ORANGE:
			returnString=returnData.dName=ORANGE.dName;
			returnData.dType=ORANGE.dType;
			returnData.dCalories=ORANGE.dCalories;
			returnData.dDiet=ORANGE.dDiet;
			returnData.dPickup=ORANGE.dPickup;
			break;
		case SQ_ObjectiveType.PEANUT:
			returnString=returnData.dName=PEANUT.dName;
			returnData.dType=PEANUT.dType;
			returnData.dCalories=PEANUT.dCalories;
			returnData.dDiet=PEANUT.dDiet;
			returnData.dPickup=PEANUT.dPickup;
			break;
		case SQ_ObjectiveType.PEAR:
			returnString=returnData.dName=PEAR.dName;
			returnData.dType=PEAR.dType;
			returnData.dCalories=PEAR.dCalories;
			returnData.dDiet=PEAR.dDiet;
			returnData.dPickup=PEAR.dPickup;
			break;
		case SQ_ObjectiveType.PEPPER:
			returnString=returnData.dName=PEPPER.dName;
			returnData.dType=PEPPER.dType;
			returnData.dCalories=PEPPER.dCalories;
			returnData.dDiet=PEPPER.dDiet;
			returnData.dPickup=PEPPER.dPickup;
			break;
		case SQ_ObjectiveType.PINEAPPLE:
			returnString=returnData.dName=PINEAPPLE.dName;
			returnData.dType=PINEAPPLE.dType;
			returnData.dCalories=PINEAPPLE.dCalories;
			returnData.dDiet=PINEAPPLE.dDiet;
			returnData.dPickup=PINEAPPLE.dPickup;
			break;
		case SQ_ObjectiveType.PINECONE:
			returnString=returnData.dName=PINECONE.dName;
			returnData.dType=PINECONE.dType;
			returnData.dCalories=PINECONE.dCalories;
			returnData.dDiet=PINECONE.dDiet;
			returnData.dPickup=PINECONE.dPickup;
			break;
		case SQ_ObjectiveType.PIRAHNA:
			returnString=returnData.dName=PIRAHNA.dName;
			returnData.dType=PIRAHNA.dType;
			returnData.dCalories=PIRAHNA.dCalories;
			returnData.dDiet=PIRAHNA.dDiet;
			returnData.dPickup=PIRAHNA.dPickup;
			break;
		case SQ_ObjectiveType.PIZZA:
			returnString=returnData.dName=PIZZA.dName;
			returnData.dType=PIZZA.dType;
			returnData.dCalories=PIZZA.dCalories;
			returnData.dDiet=PIZZA.dDiet;
			returnData.dPickup=PIZZA.dPickup;
			break;
		case SQ_ObjectiveType.POOP:
			returnString=returnData.dName=POOP.dName;
			returnData.dType=POOP.dType;
			returnData.dCalories=POOP.dCalories;
			returnData.dDiet=POOP.dDiet;
			returnData.dPickup=POOP.dPickup;
			break;
		case SQ_ObjectiveType.PUMPKIN:
			returnString=returnData.dName=PUMPKIN.dName;
			returnData.dType=PUMPKIN.dType;
			returnData.dCalories=PUMPKIN.dCalories;
			returnData.dDiet=PUMPKIN.dDiet;
			returnData.dPickup=PUMPKIN.dPickup;
			break;
		case SQ_ObjectiveType.RADISH:
			returnString=returnData.dName=RADISH.dName;
			returnData.dType=RADISH.dType;
			returnData.dCalories=RADISH.dCalories;
			returnData.dDiet=RADISH.dDiet;
			returnData.dPickup=RADISH.dPickup;
			break;
		case SQ_ObjectiveType.RASPBERRY:
			returnString=returnData.dName=RASPBERRY.dName;
			returnData.dType=RASPBERRY.dType;
			returnData.dCalories=RASPBERRY.dCalories;
			returnData.dDiet=RASPBERRY.dDiet;
			returnData.dPickup=RASPBERRY.dPickup;
			break;
		case SQ_ObjectiveType.SANDWITCH:
			returnString=returnData.dName=SANDWITCH.dName;
			returnData.dType=SANDWITCH.dType;
			returnData.dCalories=SANDWITCH.dCalories;
			returnData.dDiet=SANDWITCH.dDiet;
			returnData.dPickup=SANDWITCH.dPickup;
			break;
		case SQ_ObjectiveType.SNAKE:
			returnString=returnData.dName=SNAKE.dName;
			returnData.dType=SNAKE.dType;
			returnData.dCalories=SNAKE.dCalories;
			returnData.dDiet=SNAKE.dDiet;
			returnData.dPickup=SNAKE.dPickup;
			break;
		case SQ_ObjectiveType.SODACAN:
			returnString=returnData.dName=SODACAN.dName;
			returnData.dType=SODACAN.dType;
			returnData.dCalories=SODACAN.dCalories;
			returnData.dDiet=SODACAN.dDiet;
			returnData.dPickup=SODACAN.dPickup;
			break;
		case SQ_ObjectiveType.STEAK:
			returnString=returnData.dName=STEAK.dName;
			returnData.dType=STEAK.dType;
			returnData.dCalories=STEAK.dCalories;
			returnData.dDiet=STEAK.dDiet;
			returnData.dPickup=STEAK.dPickup;
			break;
		case SQ_ObjectiveType.STRAWBERRY:
			returnString=returnData.dName=STRAWBERRY.dName;
			returnData.dType=STRAWBERRY.dType;
			returnData.dCalories=STRAWBERRY.dCalories;
			returnData.dDiet=STRAWBERRY.dDiet;
			returnData.dPickup=STRAWBERRY.dPickup;
			break;
		case SQ_ObjectiveType.SUSHI:
			returnString=returnData.dName=SUSHI.dName;
			returnData.dType=SUSHI.dType;
			returnData.dCalories=SUSHI.dCalories;
			returnData.dDiet=SUSHI.dDiet;
			returnData.dPickup=SUSHI.dPickup;
			break;
		case SQ_ObjectiveType.TACO:
			returnString=returnData.dName=TACO.dName;
			returnData.dType=TACO.dType;
			returnData.dCalories=TACO.dCalories;
			returnData.dDiet=TACO.dDiet;
			returnData.dPickup=TACO.dPickup;
			break;
		case SQ_ObjectiveType.TEA:
			returnString=returnData.dName=TEA.dName;
			returnData.dType=TEA.dType;
			returnData.dCalories=TEA.dCalories;
			returnData.dDiet=TEA.dDiet;
			returnData.dPickup=TEA.dPickup;
			break;
		case SQ_ObjectiveType.TOAST:
			returnString=returnData.dName=TOAST.dName;
			returnData.dType=TOAST.dType;
			returnData.dCalories=TOAST.dCalories;
			returnData.dDiet=TOAST.dDiet;
			returnData.dPickup=TOAST.dPickup;
			break;
		case SQ_ObjectiveType.TREEBARK:
			returnString=returnData.dName=TREEBARK.dName;
			returnData.dType=TREEBARK.dType;
			returnData.dCalories=TREEBARK.dCalories;
			returnData.dDiet=TREEBARK.dDiet;
			returnData.dPickup=TREEBARK.dPickup;
			break;
		case SQ_ObjectiveType.TREESTICK:
			returnString=returnData.dName=TREESTICK.dName;
			returnData.dType=TREESTICK.dType;
			returnData.dCalories=TREESTICK.dCalories;
			returnData.dDiet=TREESTICK.dDiet;
			returnData.dPickup=TREESTICK.dPickup;
			break;
		case SQ_ObjectiveType.WALNUT:
			returnString=returnData.dName=WALNUT.dName;
			returnData.dType=WALNUT.dType;
			returnData.dCalories=WALNUT.dCalories;
			returnData.dDiet=WALNUT.dDiet;
			returnData.dPickup=WALNUT.dPickup;
			break;
		// Last case; any other enum value falls through the switch with returnData still at its
		// empty defaults.
		case SQ_ObjectiveType.WATERMELON:
			returnString=returnData.dName=WATERMELON.dName;
			returnData.dType=WATERMELON.dType;
			returnData.dCalories=WATERMELON.dCalories;
			returnData.dDiet=WATERMELON.dDiet;
			returnData.dPickup=WATERMELON.dPickup;
			break;
		}

		// Copied to the shared record after the switch on every call, including a miss, so a miss
		// clears the previous lookup rather than leaving it in place.
		privateTempData.dName=returnData.dName;
		privateTempData.dType=returnData.dType;
		privateTempData.dCalories=returnData.dCalories;
		privateTempData.dDiet=returnData.dDiet;
		privateTempData.dPickup=returnData.dPickup;

		// Only the name is returned; callers that need the other fields use
		// ObjectiveTypeToObjectiveData.
		return returnString;
	}

	/// <summary>
	/// Finds the prefab for dType in objectivePrefabs by exact name, returning the first match, or
	/// null after logging an error.
	/// </summary>
	public GameObject ObjectiveTypeToPrefab(SQ_ObjectiveType dType)
	{
		GameObject returnPrefab=null;
		// Example: APPLE gives Apple, lowered to apple, so the search is for sq_pck_apple_pre.
		// ToLower uses the current culture. This call also refreshes privateTempData. InitData
		// must have run first, since the name is otherwise null.
		string prefabName = "sq_pck_" + ObjectiveTypeToNameString (dType).ToLower() + "_pre";

		// The bound is availableObjectiveTypes.Count while entries are read from objectivePrefabs,
		// so objectivePrefabs must hold at least that many elements; an empty
		// availableObjectiveTypes skips the search and leads to the null result below.
		for(int i=0; i<availableObjectiveTypes.Count; i++)
		{
			string curPrefabName = objectivePrefabs[i].name;
			// An ordinal, case-sensitive comparison: a prefab whose name has any uppercase letter
			// never matches, because prefabName is entirely lowercase.
			if(curPrefabName==prefabName)
			{
				Debug.Log("Found "+curPrefabName);
				returnPrefab=objectivePrefabs[i];
				// Stops at the first match, so among duplicate names the lowest index wins.
				break;
			}
		}
		// Reached with null when nothing matched, including when the loop ran zero times; the
		// message gives the searched string and this GameObject's name.
		if(returnPrefab==null) 
		{
			Debug.LogError("ERR >>> Could not find prefab for "+prefabName+" in "+gameObject.name);
		}

		// Callers get null on a miss and need to check for it before using the prefab.
		return returnPrefab;
	}

}
