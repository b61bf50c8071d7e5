using UnityEngine;

/// <summary>
/// Update also runs in the editor, so the bias applies while editing.
/// </summary>
[ExecuteInEditMode]
public class LightImprove : MonoBehaviour
{
	public float                                setBias     = -1f;

	// Update is called once per frame
    void Update()
    {
    	// Set every frame, so it overrides the Light's own inspector value.
    	GetComponent<Light>().shadowBias = setBias;
    }
}
