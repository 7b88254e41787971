// Stand-in for the text mesh asset (EasyFontTextMesh): keeps its text and draws nothing.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text { get; set; }

	public void RefreshMeshEditor() { }
}
