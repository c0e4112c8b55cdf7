/*
 * Copies the inspector's alphaCutoff to the Image material's _Cutoff property whenever it changes,
 * also in edit mode.
 */
using UnityEngine;

using UnityEngine.UI;

[ExecuteInEditMode]
public class BurnToFadeOut : MonoBehaviour
{
    Material material;

    [Range(0f, 1f)]
    public float alphaCutoff = 0f;

    /// <summary>
    /// Starts at -1, outside the 0..1 range, so the first Update always writes the value.
    /// </summary>
    private float _alphaCutoff = -1f;

    void Awake()
    {
        material = this.GetComponent<Image>().material;
    }

    void Update()
    {
        if (_alphaCutoff != alphaCutoff)
        {
            _alphaCutoff = alphaCutoff;
            material.SetFloat("_Cutoff", alphaCutoff);
        }
    }
}
