using UnityEngine;

namespace UnityStandardAssets.Water
{
	// Very basic script to make the water texture coordinates
	// scroll.
	// This can be used for water or special effects (e.g. disco floor)
	[ExecuteInEditMode]
	public class WaterBasic : MonoBehaviour
	{
		private void Update()
		{
			Renderer waterRenderer = GetComponent<Renderer>();
			// Returns quietly when the renderer or material is missing, which keeps edit-mode
			// updates harmless.
			if (!waterRenderer)
			{
				return;
			}
			// The shared material is changed, so every renderer using it scrolls together.
			Material sharedMaterial = waterRenderer.sharedMaterial;
			if (!sharedMaterial)
			{
				return;
			}
			Vector4 waveSpeed = sharedMaterial.GetVector("WaveSpeed");
			float waveScale = sharedMaterial.GetFloat("_WaveScale");
			// For example, at 40 s with scale 0.5 and speed 0.3, the offset is 40/20 × 0.5 × 0.3 =
			// 0.3.
			Vector4 offset = waveSpeed * ((Time.time / 20f) * waveScale);
			// Wrapping into [0,1) keeps offsets small as time grows. For example, 1.3 becomes 0.3.
			Vector4 wrappedOffset = new Vector4(Mathf.Repeat(offset.x, 1f), Mathf.Repeat(offset.y, 1f), Mathf.Repeat(offset.z, 1f), Mathf.Repeat(offset.w, 1f));
			sharedMaterial.SetVector("_WaveOffset", wrappedOffset);
		}
	}
}
