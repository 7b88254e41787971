/*
 * Recolors the scene's sprites once, when the scene starts, using a palette chosen by Level. Start
 * collects the SpriteRenderers, and the block that matches Level walks through them and skips the
 * excluded ones. For each remaining sprite it gives the renderer the ShaderLucky material and
 * copies the sprite's own color into _Color2. It then writes _Color and some tuning floats, with
 * separate values for sprites tagged SHADERBACK. Nothing runs after Start, so renderers created
 * later keep their own materials.
 */
using UnityEngine;

public class ChangeShader : MonoBehaviour {

	/// <summary>
	/// Chooses which palette block Start runs, and it must be set before Start. Values other than
	/// 1, 2, 3, 4, 5, 11, 13, 14 and 16 match no block, so every material stays unchanged.
	/// </summary>
	public int Level;
	/// <summary>
	/// Every Level block below repeats the same loop and exclusion test and differs only in the
	/// colors and floats it writes.
	/// </summary>
	void Start () {


		// The renderers are gathered once, before any Level check. FindObjectsOfType returns only
		// active objects, so renderers on inactive objects are not recolored.
		SpriteRenderer[] floors = FindObjectsOfType(typeof(SpriteRenderer)) as SpriteRenderer[];

		// The blocks are separate ifs rather than else-ifs, but Level holds one value, so at most
		// one block runs.
		if (Level == 2) {
			foreach(SpriteRenderer S in floors) {
				// Unity's bool conversion is false for a destroyed renderer, so such entries are
				// passed over.
				if (S) {
					// Sprites tagged NOSHADER, and sprites with any of the three listed names,
					// keep their current material. This test is copied into every block, so a new
					// exclusion must be added to each one.
					if (S.tag != "NOSHADER" && S.name != "__Light"   && S.name != "__boulet-1"  && S.name != "_DontTouchHere") {
						// After the loaded asset is assigned, reading S.material makes Unity give
						// this renderer its own material instance. The SetColor and SetFloat calls
						// below therefore change only this sprite, not the ShaderLucky asset.
						S.material = Resources.Load("ShaderLucky") as Material;
						// The sprite's own tint is stored in _Color2 before the palette is
						// written, so the shader receives both the original color and the level
						// color.
						S.material.SetColor("_Color2", S.color);
						// Sprites with any tag except SHADERBACK get the foreground values. Each
						// channel is a byte value divided by 256; for example, 109f/256f is about
						// 0.426.
						if (S.tag != "SHADERBACK") {
							S.material.SetColor("_Color", new Color(109f/256f,159f/256f,208f/256f,1f));
							
							S.material.SetFloat("_Mono", 0.8f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1.6f);
							S.material.SetFloat("_Contrast", 1f);
						}
						// In level 2, SHADERBACK sprites set only _Color and _Mono. Their _Light,
						// _Value2 and _Contrast keep whatever the ShaderLucky material holds.
						if (S.tag == "SHADERBACK") {
							S.material.SetColor("_Color", new Color(46f/256f,113f/256f,178f/256f,1f));
							S.material.SetFloat("_Mono", 0.8f);
						}
					}
				}
			}
		}
		if (Level == 3) {
			foreach(SpriteRenderer S in floors) {
				if (S) {
					if (S.tag != "NOSHADER" && S.name != "__Light"   && S.name != "__boulet-1"  && S.name != "_DontTouchHere") {
						S.material = Resources.Load("ShaderLucky") as Material;
						S.material.SetColor("_Color2", S.color);
						// Level 3 has no SHADERBACK branch. Those sprites still get ShaderLucky
						// and _Color2, but they keep the material's own _Color and floats.
						if (S.tag != "SHADERBACK") {
							S.material.SetColor("_Color", new Color(253f/256f,104f/256f,113f/256f,1f));
							S.material.SetFloat("_Mono", 0.8f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1.6f);
							S.material.SetFloat("_Contrast", 1.5f);
						}
					}
				}
			}
		}
		if (Level == 16) {
			foreach(SpriteRenderer S in floors) {
				if (S) {
					if (S.tag != "NOSHADER" && S.name != "__Light"   && S.name != "__boulet-1"  && S.name != "_DontTouchHere") {
						S.material = Resources.Load("ShaderLucky") as Material;
						S.material.SetColor("_Color2", S.color);
						if (S.tag != "SHADERBACK") {
							S.material.SetColor("_Color", new Color(101f/256f,255f/256f,255f/256f,1f));
							S.material.SetFloat("_Mono", 0.7f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1f);
							S.material.SetFloat("_Contrast", 1f);
						}
						// In level 16, SHADERBACK sprites share the foreground color and floats
						// except _Contrast, which is 0.5 instead of 1.
						if (S.tag == "SHADERBACK") {
							S.material.SetColor("_Color", new Color(101f/256f,255f/256f,255f/256f,1f));
							S.material.SetFloat("_Mono", 0.7f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1f);
							S.material.SetFloat("_Contrast", 0.5f);
						}
					}
				}
			}
		}
		if (Level == 14) {
			foreach(SpriteRenderer S in floors) {
				if (S) {
					if (S.tag != "NOSHADER" && S.name != "__Light"   && S.name != "__boulet-1"  && S.name != "_DontTouchHere") {
						S.material = Resources.Load("ShaderLucky") as Material;
						S.material.SetColor("_Color2", S.color);
						if (S.tag != "SHADERBACK") {
							S.material.SetColor("_Color", new Color(0f/256f,128f/256f,255f/256f,1f));
							S.material.SetFloat("_Mono", 0.7f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1f);
							S.material.SetFloat("_Contrast", 1f);
						}
						// As in level 16, background sprites differ from the foreground only by a
						// lower _Contrast, here 0.75.
						if (S.tag == "SHADERBACK") {
							S.material.SetColor("_Color", new Color(0f/256f,128f/256f,255f/256f,1f));
							S.material.SetFloat("_Mono", 0.7f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1f);
							S.material.SetFloat("_Contrast", 0.75f);
						}
					}
				}
			}
		}

		if (Level == 13) {
			foreach(SpriteRenderer S in floors) {
				if (S) {
					if (S.tag != "NOSHADER" && S.name != "__Light"   && S.name != "__boulet-1"  && S.name != "_DontTouchHere") {
						S.material = Resources.Load("ShaderLucky") as Material;
						S.material.SetColor("_Color2", S.color);
						if (S.tag != "SHADERBACK") {
							S.material.SetColor("_Color", new Color(255f/256f,242f/256f,73f/256f,1f));
							S.material.SetFloat("_Mono", 1f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1f);
							S.material.SetFloat("_Contrast", 1f);
						}
						// Same pattern again: only _Contrast drops, from 1 to 0.75.
						if (S.tag == "SHADERBACK") {
							S.material.SetColor("_Color", new Color(255f/256f,242f/256f,73f/256f,1f));
							S.material.SetFloat("_Mono", 1f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1f);
							S.material.SetFloat("_Contrast", 0.75f);
						}
					}
				}
			}
		}

		// Level 11 writes exactly the same values as level 5. Editing one block does not change
		// the other.
		if (Level == 11) {
			foreach(SpriteRenderer S in floors) {
				if (S) {
					if (S.tag != "NOSHADER" && S.name != "__Light"   && S.name != "__boulet-1"  && S.name != "_DontTouchHere") {
						S.material = Resources.Load("ShaderLucky") as Material;
						S.material.SetColor("_Color2", S.color);
						if (S.tag != "SHADERBACK") {
							S.material.SetColor("_Color", new Color(252f/256f,126f/256f,77f/256f,1f));
							S.material.SetFloat("_Mono", 1f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1.3f);
							S.material.SetFloat("_Contrast", 1.9f);
						}
						if (S.tag == "SHADERBACK") {
							S.material.SetColor("_Color", new Color(242f/256f,163f/256f,77f/256f,1f));
							S.material.SetFloat("_Mono", 1f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1.3f);
							S.material.SetFloat("_Contrast", 1.3f);
						}
					}
				}
			}
		}
		// Level 4 writes exactly the same values as level 1, so keeping the two alike means
		// editing both blocks.
		if (Level == 4) {
			foreach(SpriteRenderer S in floors) {
				if (S) {
					if (S.tag != "NOSHADER" && S.name != "__Light"   && S.name != "__boulet-1"  && S.name != "_DontTouchHere") {
						S.material = Resources.Load("ShaderLucky") as Material;
						S.material.SetColor("_Color2", S.color);
						if (S.tag != "SHADERBACK") {
						S.material.SetColor("_Color", new Color(112f/256f,167f/256f,214f/256f,1f));
							S.material.SetFloat("_Mono", 1f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1.3f);
							S.material.SetFloat("_Contrast", 1.9f);
						}
						// Background sprites here get their own color and a _Contrast of 1.3
						// instead of 1.9, with the other floats unchanged.
						if (S.tag == "SHADERBACK") {
						S.material.SetColor("_Color", new Color(163f/256f,214f/256f,138f/256f,1f));
							S.material.SetFloat("_Mono", 1f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1.3f);
							S.material.SetFloat("_Contrast", 1.3f);
						}
					}
				}
			}
		}
		// Level 1 uses the same palette as level 4.
		if (Level == 1) {
			foreach(SpriteRenderer S in floors) {
				if (S) {
					if (S.tag != "NOSHADER" && S.name != "__Light"   && S.name != "__boulet-1"  && S.name != "_DontTouchHere") {
						S.material = Resources.Load("ShaderLucky") as Material;
						S.material.SetColor("_Color2", S.color);
						if (S.tag != "SHADERBACK") {
							 S.material.SetColor("_Color", new Color(112f/256f,167f/256f,214f/256f,1f));
							 S.material.SetFloat("_Mono", 1f);
							 S.material.SetFloat("_Light", 0f);
							 S.material.SetFloat("_Value2", 1.3f);
							 S.material.SetFloat("_Contrast", 1.9f);
						}
						if (S.tag == "SHADERBACK") {
							S.material.SetColor("_Color", new Color(163f/256f,214f/256f,138f/256f,1f));
							S.material.SetFloat("_Mono", 1f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1.3f);
							S.material.SetFloat("_Contrast", 1.3f);
						}
					}
				}
			}
		}
		// Level 5 uses the same palette as level 11.
		if (Level == 5) {
			foreach(SpriteRenderer S in floors) {
				if (S) {
					if (S.tag != "NOSHADER" && S.name != "__Light"   && S.name != "__boulet-1"  && S.name != "_DontTouchHere") {
						S.material = Resources.Load("ShaderLucky") as Material;
						S.material.SetColor("_Color2", S.color);
						if (S.tag != "SHADERBACK") {
							S.material.SetColor("_Color", new Color(252f/256f,126f/256f,77f/256f,1f));
							S.material.SetFloat("_Mono", 1f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1.3f);
							S.material.SetFloat("_Contrast", 1.9f);
						}
						if (S.tag == "SHADERBACK") {
							 S.material.SetColor("_Color", new Color(242f/256f,163f/256f,77f/256f,1f));
							S.material.SetFloat("_Mono", 1f);
							S.material.SetFloat("_Light", 0f);
							S.material.SetFloat("_Value2", 1.3f);
							S.material.SetFloat("_Contrast", 1.3f);
						}
					}
				}
			}
		}

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
