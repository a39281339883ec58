// Stand-in for EasyFontTextMesh, the outside text-rendering component: it holds the text that the
// game sets; drawing it (RefreshMeshEditor) is the renderer's part, and nothing is drawn here.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text = "";

	public void RefreshMeshEditor() { }
}
