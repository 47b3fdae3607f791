/*
 * At Start, sets enabled on every Renderer of this object and its active children from visibility,
 * unless hud is set and in video record mode, which hides them all. ShowAll and HideAll re-query
 * the renderers on each call.
 */
using UnityEngine;

public class RMXUTIL_ShowForEditor : MonoBehaviour {

	public enum BELREBEX_VISIBLE_IN_EDITOR {SHOW_ONLY_IN_EDITOR,HIDE_EVERYWHERE, SHOW_EVERYWHERE}
	public BELREBEX_VISIBLE_IN_EDITOR visibility = BELREBEX_VISIBLE_IN_EDITOR.SHOW_ONLY_IN_EDITOR;
	public RMXGUI_HUD hud;
	// Use this for initialization
	void Start () {
		Renderer[] all = gameObject.GetComponentsInChildren<Renderer>();
		if(hud != null && hud.videoRecordMode){
				for (int i =0; i < all.Length; i++) {
					all[i].enabled = false;
				}
		}else{
			switch(visibility){
				// Hides at runtime exactly like HIDE_EVERYWHERE; Start does not run in edit mode
				// for this component, so renderers stay as authored in the scene view.
				case BELREBEX_VISIBLE_IN_EDITOR.SHOW_ONLY_IN_EDITOR:{
					for (int i =0; i < all.Length; i++) {
						all[i].enabled = false;
					}
				}break;
				case BELREBEX_VISIBLE_IN_EDITOR.HIDE_EVERYWHERE:{
					for (int i =0; i < all.Length; i++) {
						all[i].enabled = false;
					}
				}break;
				case BELREBEX_VISIBLE_IN_EDITOR.SHOW_EVERYWHERE:{
					for (int i =0; i < all.Length; i++) {
						all[i].enabled = true;
					}
				}break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ShowAll(){
		Renderer[] all = gameObject.GetComponentsInChildren<Renderer>();
		foreach(Renderer r in all){
			r.enabled = true;
		}
	}
	public void HideAll(){
		Renderer[] all = gameObject.GetComponentsInChildren<Renderer>();
		foreach(Renderer r in all){
			r.enabled = false;
		}
	}
	
}
