using UnityEngine;

/// <summary>
/// This script adjusts shader LOD based on the desired quality level.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("Common/Shader Quality")]
public class ShaderQuality : MonoBehaviour
{
	int mCurrent = 600;

	void Update ()
	{
		// Quality level 0 gives LOD 100, level 3 gives 400, one hundred per level.
		int max = (QualitySettings.GetQualityLevel() + 1) * 100;

		// The global is written only when the computed value changes.
		if (mCurrent != max)
		{
			mCurrent = max;
			Shader.globalMaximumLOD = mCurrent;
		}
	}
}
