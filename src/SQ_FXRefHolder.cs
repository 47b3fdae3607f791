/*
 * Holds prefab references, set in the Inspector, for effects and value text tied to food objects,
 * the player and pickups. It contains no logic of its own, so other components read these fields
 * directly.
 */
using UnityEngine;

public class SQ_FXRefHolder : MonoBehaviour {
	// FOOD
	[Tooltip("For food objective items")]
	public GameObject obj_valueText_prefab;

	/// <summary>
	/// Unity stores each Inspector assignment under its field name, so renaming any field here
	/// clears the prefab already assigned in scenes unless FormerlySerializedAs is added.
	/// </summary>
	public GameObject fx_obj_damage_prefab;
	[Tooltip("For food - default explode")]
	public GameObject fx_obj_explode_prefab;
	[Tooltip("For food - good food eaten")]
	public GameObject fx_obj_edible_explode_prefab;
	[Tooltip("For food - bad food eaten")]
	public GameObject fx_obj_edible_bad_explode_prefab;
	[Tooltip("For food - deadly food eaten")]
	public GameObject fx_obj_edible_deadly_explode_prefab;

	[Tooltip("For food - omnivore food eaten")]
	public GameObject fx_obj_omnivore_explode_prefab;
	[Tooltip("For food - carnivore food eaten")]
	public GameObject fx_obj_carnivore_explode_prefab;
	[Tooltip("For food - herbivore food eaten")]
	public GameObject fx_obj_herbivore_explode_prefab;
	[Tooltip("For food - insectivore food eaten")]
	public GameObject fx_obj_insectvore_explode_prefab;

	// PLAYER
	[Tooltip("For player - take damage")]
	public GameObject fx_plyr_damage_prefab;
	public GameObject fx_plyr_respawn_prefab;
	public GameObject fx_plyr_death_prefab;

	/// <summary>
	/// These three predator-specific death effects sit beside the general death effect above; this
	/// class does not choose between them.
	/// </summary>
	[Tooltip("For player - death caused by bird")]
	public GameObject fx_plyr_death_bird_predator_prefab;
	[Tooltip("For player - death caused by cat")]
	public GameObject fx_plyr_death_cat_predator_prefab;
	[Tooltip("For player - death caused by dog")]
	public GameObject fx_plyr_death_dog_predator_prefab;

	// PICK UP
	[Tooltip("For pickup items")]
	public GameObject pck_valueText_prefab;
	
	public GameObject fx_pck_damage_prefab;
	public GameObject fx_pck_explode_prefab;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
