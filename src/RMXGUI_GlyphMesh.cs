/*
 * Renders a string as 3D geometry by looking up one prebuilt mesh per character in four
 * inspector-filled lists and merging them into one mesh with CombineMeshes. Each character is
 * placed by translating a MeshFilter's transform along its local x axis one step at a time and
 * capturing its localToWorldMatrix. During the build, position is reset to zero and scale to one,
 * and both are restored afterwards. For right or centre justification the text is built once, the
 * renderer's bounds width is measured, and it is built again from a negative x offset. UpdateMesh
 * writes into this object's own filter and ReturnMesh into a filter passed by another component;
 * both need CheckReady to have filled mf and rndr first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RMXGUI_GlyphMesh : MonoBehaviour {
	public MeshRenderer rndr;
	public MeshFilter mf;
	public Mesh msh;
	public Material mshMat;

	/// <summary>
	/// Scratch mesh that UpdateMesh clears and hands to mf before each combine; it is created in
	/// Start, so UpdateMesh must not run earlier.
	/// </summary>
	private Mesh m_tempMesh;
	
	public string text = string.Empty;
	/// <summary>
	/// Base step along x between glyphs; with useCustomKerning it is multiplied by the per-glyph
	/// factor from GlyphToKerning, otherwise every glyph advances by exactly this amount.
	/// </summary>
	public float kerning = 1f;

	/// <summary>
	/// Glyph meshes indexed by GlyphToMesh: upperCases must hold A to Z in order (26), lowerCases a
	/// to z (26), numbers 0 to 9 (10) and symbols the 33 entries in the order of its symbol cases;
	/// a shorter list throws ArgumentOutOfRangeException when a character past its end is drawn.
	/// </summary>
	public List<Mesh> upperCases	= new List<Mesh>();
	public List<Mesh> lowerCases	= new List<Mesh>();
	public List<Mesh> numbers		= new List<Mesh>();
	public List<Mesh> symbols		= new List<Mesh>();

	/// <summary>
	/// Set by CheckReady to false when any glyph list is empty; Start only builds when it is true.
	/// </summary>
	public bool m_ready = true;

	// JUSTIFICATION
	public enum Justification {
		LEFT,
		CENTER,
		RIGHT
	}
	/// <summary>
	/// Used only by UpdateMesh; ReturnMesh takes its justification as a parameter instead.
	/// </summary>
	public Justification justification;

	public bool useCustomKerning;
	/// <summary>
	/// When false, Start prepares components but leaves the mesh unbuilt until UpdateMesh is
	/// called.
	/// </summary>
	public bool buildMesh;

	// INITIALISATION
	// Use this for initialization
	void Start () {
		m_tempMesh = new Mesh();
		m_tempMesh.Clear();

		// CheckReady fills mf and rndr, which UpdateMesh dereferences, so it has to run before the
		// build.
		CheckReady();
		if(m_ready && buildMesh) { UpdateMesh(); }
	}

	// MAIN UPDATE LOOP
	// Update is called once per frame
	void Update () {
	}

	public void UpdateMesh() {
		// One CombineInstance per character; an empty text gives an empty array, so the result is
		// a cleared mesh.
		CombineInstance[] combine = new CombineInstance[text.Length];

		// Position and scale are saved and then forced to zero and one so the captured matrices
		// carry neither this object's position nor its local scale; rotation is kept and is baked
		// into each matrix.
		Vector3 oldPos		= mf.transform.position;
		Vector3 tempPos		= new Vector3(kerning, 0, 0);
		Vector3 oldScale	= mf.transform.localScale;
		mf.transform.position	= Vector3.zero;
		mf.transform.localScale = Vector3.one;

		int ii;
		for(ii = 0; ii < text.Length; ii++) {
			combine[ii].mesh = GlyphToMesh(text[ii].ToString());
			// Trace with kerning 1 and custom kerning on for "Mi": M sets the step to 1.1 and
			// lands at x 1.1, then i sets it to 0.7 and lands at x 1.8.
			if(useCustomKerning) { tempPos.x = GlyphToKerning(text[ii].ToString()) * kerning; }
			// Translate happens before the matrix is captured, so even the first glyph sits one
			// step from the origin, and each step is along the transform's own x axis.
			mf.transform.Translate(tempPos);
			combine[ii].transform = mf.transform.localToWorldMatrix;
		}

		// Combining into the cleared scratch mesh and assigning it to mf replaces whatever the
		// filter showed before.
		m_tempMesh.Clear();
		mf.mesh = m_tempMesh;
		mf.mesh.CombineMeshes(combine);
		// Position is restored before the bounds are read below, while scale stays at one, so the
		// width is measured at unit local scale.
		mf.transform.position = oldPos;

		if(justification != Justification.LEFT) {
			Vector3 justVec = Vector3.zero;
			if(justification == Justification.RIGHT) {
				// Right: the whole text is shifted left by its measured width plus one step; with
				// a width of 3 and kerning 1 the second pass starts from x -4.
				justVec.x = ( rndr.bounds.size.x + kerning );
				justVec.x *= -1;
				mf.transform.position = justVec;
			}
			if(justification == Justification.CENTER) {
				// Centre: justVec.x is still 0 here, so this reduces to minus (half the width plus
				// kerning); a width of 3 and kerning 1 gives -2.5.
				justVec.x = ( rndr.bounds.size.x - justVec.x ) * 0.5f + justVec.x + kerning;
				justVec.x *= -1;
				mf.transform.position = justVec;
			}
			
			// Second pass repeats the layout from the shifted position; because the matrices now
			// include that shift, the offset is baked into the vertices and survives restoring
			// oldPos.
			for(ii = 0; ii < text.Length; ii++) {
				combine[ii].mesh = GlyphToMesh(text[ii].ToString());
				if(useCustomKerning) { tempPos.x = GlyphToKerning(text[ii].ToString()) * kerning; }
				mf.transform.Translate(tempPos);
				combine[ii].transform = mf.transform.localToWorldMatrix;
			}

			m_tempMesh.Clear();
			mf.mesh = m_tempMesh;
			mf.mesh.CombineMeshes(combine);
			mf.transform.position = oldPos;
		}

		// Scale is restored last, after both passes and the bounds measurement.
		mf.transform.localScale = oldScale;
	}

	// Use this ONLY for Non-persistent objects that will be destroyed at some point
	public Mesh ReturnMesh(MeshFilter mmf, MeshRenderer mrndr, Justification justify, string txt) {
		if(mmf == null) { Debug.LogError("ERR >>> mmf is null on " + mrndr.gameObject.name); }
		if(mmf.sharedMesh != null) { mmf.sharedMesh.Clear(); }
		else { Debug.LogError("ERR >>> mmf.sharedmesh is null on " + mrndr.gameObject.name); }

		CombineInstance[] combine = new CombineInstance[txt.Length];

		Vector3 oldPos		= mmf.transform.position;
		Vector3 tempPos		= new Vector3(kerning, 0, 0);
		Vector3 oldScale	= mmf.transform.localScale;
		mmf.transform.position	= Vector3.zero;
		mmf.transform.localScale = Vector3.one;

		int ii;
		for(ii = 0; ii < txt.Length; ii++) {
			combine[ii].mesh = GlyphToMesh(txt[ii].ToString());
			if(useCustomKerning) { tempPos.x = GlyphToKerning(txt[ii].ToString()) * kerning; }
			mmf.transform.Translate(tempPos);
			combine[ii].transform = mmf.transform.localToWorldMatrix;
		}

		mmf.sharedMesh.Clear();
		// Unlike UpdateMesh there is no scratch mesh: the shared mesh is cleared and refilled
		// directly.
		mmf.sharedMesh.CombineMeshes(combine);
		mmf.transform.position = oldPos;

		if(justify != Justification.LEFT) {
			Vector3 justVec = Vector3.zero;
			if(justify == Justification.RIGHT) {
				// Justification offsets use the same formulas as UpdateMesh, with mrndr supplying
				// the width of the first pass.
				justVec.x = ( mrndr.bounds.size.x + kerning );
				justVec.x *= -1;
				mmf.transform.position = justVec;
			}
			if(justify == Justification.CENTER) {
				justVec.x = ( mrndr.bounds.size.x - justVec.x ) * 0.5f + justVec.x + kerning;
				justVec.x *= -1;
				mmf.transform.position = justVec;
			}
			
			for(ii = 0; ii < txt.Length; ii++) {
				combine[ii].mesh = GlyphToMesh(txt[ii].ToString());
				if(useCustomKerning) { tempPos.x = GlyphToKerning(txt[ii].ToString()) * kerning; }
				mmf.transform.Translate(tempPos);
				combine[ii].transform = mmf.transform.localToWorldMatrix;
			}

			mmf.sharedMesh.Clear();
			mmf.sharedMesh.CombineMeshes(combine);
			mmf.transform.position = oldPos;
		}

		mmf.transform.localScale = oldScale;

		if(mmf.sharedMesh == null) { Debug.LogError("ERR >>> Returning null sharedMesh on " + gameObject.name); }
		return mmf.sharedMesh;
	}

	/// <summary>
	/// Maps a one-character string to its glyph mesh by fixed index into the four lists; the index
	/// in each case is the contract for the order the lists must be filled in.
	/// </summary>
	public Mesh GlyphToMesh(string glyphStr) {
		Mesh tempMesh = null;

		switch(glyphStr) {
			case "A":	tempMesh = upperCases[0];		break;
			case "B":	tempMesh = upperCases[1];		break;
			case "C":	tempMesh = upperCases[2];		break;
			case "D":	tempMesh = upperCases[3];		break;
			case "E":	tempMesh = upperCases[4];		break;
			case "F":	tempMesh = upperCases[5];		break;
			case "G":	tempMesh = upperCases[6];		break;
			case "H":	tempMesh = upperCases[7];		break;
			case "I":	tempMesh = upperCases[8];		break;
			case "J":	tempMesh = upperCases[9];		break;
			case "K":	tempMesh = upperCases[10];		break;
			case "L":	tempMesh = upperCases[11];		break;
			case "M":	tempMesh = upperCases[12];		break;
			case "N":	tempMesh = upperCases[13];		break;
			case "O":	tempMesh = upperCases[14];		break;
			case "P":	tempMesh = upperCases[15];		break;
			case "Q":	tempMesh = upperCases[16];		break;
			case "R":	tempMesh = upperCases[17];		break;
			case "S":	tempMesh = upperCases[18];		break;
			case "T":	tempMesh = upperCases[19];		break;
			case "U":	tempMesh = upperCases[20];		break;
			case "V":	tempMesh = upperCases[21];		break;
			case "W":	tempMesh = upperCases[22];		break;
			case "X":	tempMesh = upperCases[23];		break;
			case "Y":	tempMesh = upperCases[24];		break;
			case "Z":	tempMesh = upperCases[25];		break;
			case "a":	tempMesh = lowerCases[0];		break;
			case "b":	tempMesh = lowerCases[1];		break;
			case "c":	tempMesh = lowerCases[2];		break;
			case "d":	tempMesh = lowerCases[3];		break;
			case "e":	tempMesh = lowerCases[4];		break;
			case "f":	tempMesh = lowerCases[5];		break;
			case "g":	tempMesh = lowerCases[6];		break;
			case "h":	tempMesh = lowerCases[7];		break;
			case "i":	tempMesh = lowerCases[8];		break;
			case "j":	tempMesh = lowerCases[9];		break;
			case "k":	tempMesh = lowerCases[10];		break;
			case "l":	tempMesh = lowerCases[11];		break;
			case "m":	tempMesh = lowerCases[12];		break;
			case "n":	tempMesh = lowerCases[13];		break;
			case "o":	tempMesh = lowerCases[14];		break;
			case "p":	tempMesh = lowerCases[15];		break;
			case "q":	tempMesh = lowerCases[16];		break;
			case "r":	tempMesh = lowerCases[17];		break;
			case "s":	tempMesh = lowerCases[18];		break;
			case "t":	tempMesh = lowerCases[19];		break;
			case "u":	tempMesh = lowerCases[20];		break;
			case "v":	tempMesh = lowerCases[21];		break;
			case "w":	tempMesh = lowerCases[22];		break;
			case "x":	tempMesh = lowerCases[23];		break;
			case "y":	tempMesh = lowerCases[24];		break;
			case "z":	tempMesh = lowerCases[25];		break;
			case "0":	tempMesh = numbers[0];			break;
			case "1":	tempMesh = numbers[1];			break;
			case "2":	tempMesh = numbers[2];			break;
			case "3":	tempMesh = numbers[3];			break;
			case "4":	tempMesh = numbers[4];			break;
			case "5":	tempMesh = numbers[5];			break;
			case "6":	tempMesh = numbers[6];			break;
			case "7":	tempMesh = numbers[7];			break;
			case "8":	tempMesh = numbers[8];			break;
			case "9":	tempMesh = numbers[9];			break;
			// symbols is filled in this case order, not in character-code order, from backtick at
			// 0 to vertical bar at 32, with space at 29.
			case "`":	tempMesh = symbols[0];			break;
			case "&":	tempMesh = symbols[1];			break;
			case "*":	tempMesh = symbols[2];			break;
			case "@":	tempMesh = symbols[3];			break;
			case "[":	tempMesh = symbols[4];			break;
			case "]":	tempMesh = symbols[5];			break;
			case "^":	tempMesh = symbols[6];			break;
			case ":":	tempMesh = symbols[7];			break;
			case ",":	tempMesh = symbols[8];			break;
			case "{":	tempMesh = symbols[9];			break;
			case "}":	tempMesh = symbols[10];			break;
			case "$":	tempMesh = symbols[11];			break;
			case "=":	tempMesh = symbols[12];			break;
			case "!":	tempMesh = symbols[13];			break;
			case ">":	tempMesh = symbols[14];			break;
			case "<":	tempMesh = symbols[15];			break;
			case "-":	tempMesh = symbols[16];			break;
			case "#":	tempMesh = symbols[17];			break;
			case "(":	tempMesh = symbols[18];			break;
			case ")":	tempMesh = symbols[19];			break;
			case "%":	tempMesh = symbols[20];			break;
			case ".":	tempMesh = symbols[21];			break;
			case "+":	tempMesh = symbols[22];			break;
			case "?":	tempMesh = symbols[23];			break;
			case "'":	tempMesh = symbols[24];			break;
			case "\"":	tempMesh = symbols[25];			break;
			case ";":	tempMesh = symbols[26];			break;
			case "/":	tempMesh = symbols[27];			break;
			case "\\":	tempMesh = symbols[28];			break;
			case " ":	tempMesh = symbols[29];			break;
			case "~":	tempMesh = symbols[30];			break;
			case "_":	tempMesh = symbols[31];			break;
			case "|":	tempMesh = symbols[32];			break;
			// Any character without a case, and any empty or longer string, draws the space mesh;
			// a non-ASCII letter such as an accented e therefore shows as a gap.
			default:	tempMesh = symbols[29]; /*SPACE*/break;
		}

		return tempMesh;
	}

	/// <summary>
	/// Returns the advance factor for a character, used only when useCustomKerning is set; it is
	/// multiplied by kerning, so 'm' at 1.4 with kerning 2 advances 2.8 while '.' advances half a
	/// step. The factor is applied before the glyph is placed, so it sets the gap between the
	/// previous glyph and this one.
	/// </summary>
	public float GlyphToKerning(string glyphStr) {
		float kerningValue = 1f;

		switch(glyphStr) {
			case "A":	kerningValue = 1f;			break;
			case "B":	kerningValue = 1f;			break;
			case "C":	kerningValue = 1f;			break;
			case "D":	kerningValue = 1f;			break;
			case "E":	kerningValue = 1f;			break;
			case "F":	kerningValue = 1f;			break;
			case "G":	kerningValue = 1f;			break;
			case "H":	kerningValue = 1f;			break;
			case "I":	kerningValue = 0.9f;		break;
			case "J":	kerningValue = 1f;			break;
			case "K":	kerningValue = 1f;			break;
			case "L":	kerningValue = 1f;			break;
			case "M":	kerningValue = 1.1f;		break;
			case "N":	kerningValue = 1.1f;		break;
			case "O":	kerningValue = 1f;			break;
			case "P":	kerningValue = 1f;			break;
			case "Q":	kerningValue = 1f;			break;
			case "R":	kerningValue = 1f;			break;
			case "S":	kerningValue = 1f;			break;
			case "T":	kerningValue = 1f;			break;
			case "U":	kerningValue = 1f;			break;
			case "V":	kerningValue = 1f;			break;
			case "W":	kerningValue = 1f;			break;
			case "X":	kerningValue = 1f;			break;
			case "Y":	kerningValue = 1f;			break;
			case "Z":	kerningValue = 1f;			break;
			case "a":	kerningValue = 1f;			break;
			case "b":	kerningValue = 0.9f;		break;
			case "c":	kerningValue = 0.9f;		break;
			case "d":	kerningValue = 0.9f;		break;
			case "e":	kerningValue = 1f;			break;
			case "f":	kerningValue = 0.7f;		break;
			case "g":	kerningValue = 0.7f;		break;
			case "h":	kerningValue = 0.9f;		break;
			case "i":	kerningValue = 0.7f;		break;
			case "j":	kerningValue = 0.7f;		break;
			case "k":	kerningValue = 0.9f;		break;
			case "l":	kerningValue = 0.7f;		break;
			case "m":	kerningValue = 1.4f;		break;
			case "n":	kerningValue = 1f;			break;
			case "o":	kerningValue = 0.85f;		break;
			case "p":	kerningValue = 0.9f;		break;
			case "q":	kerningValue = 0.9f;		break;
			case "r":	kerningValue = 1f;			break;
			case "s":	kerningValue = 0.9f;		break;
			case "t":	kerningValue = 0.9f;		break;
			case "u":	kerningValue = 0.9f;		break;
			case "v":	kerningValue = 1f;			break;
			case "w":	kerningValue = 1.2f;		break;
			case "x":	kerningValue = 1.1f;		break;
			case "y":	kerningValue = 0.9f;		break;
			case "z":	kerningValue = 0.9f;		break;
			case "0":	kerningValue = 1f;			break;
			case "1":	kerningValue = 0.9f;		break;
			case "2":	kerningValue = 1f;			break;
			case "3":	kerningValue = 1f;			break;
			case "4":	kerningValue = 1f;			break;
			case "5":	kerningValue = 1f;			break;
			case "6":	kerningValue = 1f;			break;
			case "7":	kerningValue = 1f;			break;
			case "8":	kerningValue = 1f;			break;
			case "9":	kerningValue = 1f;			break;
			case "`":	kerningValue = 0.5f;		break;
			case "&":	kerningValue = 1f;			break;
			case "*":	kerningValue = 1f;			break;
			case "@":	kerningValue = 1f;			break;
			case "[":	kerningValue = 0.5f;		break;
			case "]":	kerningValue = 0.5f;		break;
			case "^":	kerningValue = 1f;			break;
			case ":":	kerningValue = 0.5f;		break;
			case ",":	kerningValue = 0.5f;		break;
			case "{":	kerningValue = 0.5f;		break;
			case "}":	kerningValue = 0.5f;		break;
			case "$":	kerningValue = 1f;			break;
			case "=":	kerningValue = 0.5f;		break;
			case "!":	kerningValue = 0.5f;		break;
			case ">":	kerningValue = 0.5f;		break;
			case "<":	kerningValue = 0.5f;		break;
			case "-":	kerningValue = 0.5f;		break;
			case "#":	kerningValue = 1f;			break;
			case "(":	kerningValue = 0.5f;		break;
			case ")":	kerningValue = 0.5f;		break;
			case "%":	kerningValue = 1f;			break;
			case ".":	kerningValue = 0.5f;		break;
			case "+":	kerningValue = 1f;			break;
			case "?":	kerningValue = 1f;			break;
			case "'":	kerningValue = 0.5f;		break;
			case "\"":	kerningValue = 0.5f;		break;
			case ";":	kerningValue = 0.5f;		break;
			case "/":	kerningValue = 1f;			break;
			case "\\":	kerningValue = 1f;			break;
			case "~":	kerningValue = 1f;			break;
			case "_":	kerningValue = 1f;			break;
			case "|":	kerningValue = 0.5f;		break;
			case " ":	kerningValue = 1f; /*SPACE*/break;
			// Unlisted characters advance a full step, matching the space mesh they are drawn
			// with.
			default:	kerningValue = 1f;			break;
		}

		return kerningValue;
	}


	/// <summary>
	/// Validates the glyph lists and makes sure a MeshFilter and MeshRenderer exist, fetching or
	/// adding them on this GameObject; a failed check only logs, and component setup still runs, so
	/// callers decide from m_ready whether to build.
	/// </summary>
	public void CheckReady () {
		m_ready = true;
		// Only emptiness is checked, not the counts GlyphToMesh indexes up to.
		if(upperCases.Count < 1) {
			m_ready = false;
		}

		if(lowerCases.Count < 1) {
			m_ready = false;
		}

		if(numbers.Count < 1) {
			m_ready = false;
		}

		if(symbols.Count < 1) {
			m_ready = false;
		}

		if(mf == null) {
			mf = gameObject.GetComponent<MeshFilter>();
			if(mf == null) {
				mf = gameObject.AddComponent<MeshFilter>();
			}
		}
		// Reading mf.mesh makes Unity give this filter its own mesh instance, which msh then
		// references; UpdateMesh later replaces the filter's mesh with m_tempMesh.
		if(mf != null) { msh = mf.mesh; }

		if(rndr == null) {
			rndr = gameObject.GetComponent<MeshRenderer>();
			if(rndr == null) {
				rndr = gameObject.AddComponent<MeshRenderer>();
			}
		}

		// The material is applied only when one is assigned; otherwise the renderer keeps whatever
		// it has.
		if(rndr != null && mshMat != null) { rndr.sharedMaterial = mshMat; }

		if(!m_ready) {
			Debug.LogError(">>>> RMXGUI_GlyphMesh on " + gameObject.name + " NOT READY");
		}
	}
}
