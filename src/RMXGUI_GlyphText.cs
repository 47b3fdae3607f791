/*
 * Holds a string for one object and rebuilds that object's mesh by passing its own MeshFilter,
 * MeshRenderer and justification to a shared RMXGUI_GlyphMesh's ReturnMesh. Start runs CheckReady
 * to find or add the filter and renderer, and builds only when glyphMesh is set and buildMesh is
 * on.
 */
using UnityEngine;

public class RMXGUI_GlyphText : MonoBehaviour {
	public RMXGUI_GlyphMesh glyphMesh;

	public RMXGUI_GlyphMesh.Justification justify;
	public MeshRenderer rndr;
	public MeshFilter mf;
	public Mesh msh;
	public Material mshMat;

	public bool buildMesh;
	public string textStr = string.Empty;
	/// <summary>
	/// Previous value recorded by the text setter; UpdateText skips the rebuild when it equals the
	/// current text, so a Start build with empty text does nothing.
	/// </summary>
	private string m_oldTextStr = string.Empty;
	public bool m_ready = true;
	public string text {
		get { return textStr; }
		set {
			m_oldTextStr = textStr;
			textStr = value;
			UpdateText();
		}
	}

	// INITIALISATION
	// Use this for initialization
	void Start () {
		CheckReady();
		if(m_ready && buildMesh) { UpdateText(); }
	}

	// MAIN UPDATE LOOP
	// Update is called once per frame
	void Update () {
	}

	public void SetText (string newStr) {
		if(textStr == newStr) { return; }
		textStr = newStr;
		mf.mesh = glyphMesh.ReturnMesh(mf, rndr, justify, textStr);
	}

	
	public void UpdateText () {
		if(m_oldTextStr == text) { return; }
		if(mf == null) { mf = gameObject.GetComponent<MeshFilter>(); }
		mf.mesh = glyphMesh.ReturnMesh(mf, rndr, justify, textStr);
	}

	public void ClearText () {
		// A single space rather than an empty string, so the mesh holds the space glyph.
		textStr = " ";
		mf.mesh = glyphMesh.ReturnMesh(mf, rndr, justify, textStr);
	}


	public void CheckReady () {
		m_ready = true;
		if(glyphMesh == null) {
			m_ready = false;
		}

		if(mf == null) {
			mf = gameObject.GetComponent<MeshFilter>();
			if(mf == null) {
				mf = gameObject.AddComponent<MeshFilter>();
			}
		}
		if(mf != null) { msh = mf.mesh; }

		if(rndr == null) {
			rndr = gameObject.GetComponent<MeshRenderer>();
			if(rndr == null) {
				rndr = gameObject.AddComponent<MeshRenderer>();
			}
		}

		if(rndr != null && mshMat != null) { rndr.sharedMaterial = mshMat; }

		if(!m_ready) {
			Debug.LogError(">>>> RMXGUI_GlyphText on " + gameObject.name + " NOT READY");
		}
	}
}
