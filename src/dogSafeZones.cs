/*
 * In Start, sets the main texture tiling to half the object's x and y scale and applies
 * additionalOffset.
 */
using UnityEngine;

public class dogSafeZones : MonoBehaviour 
{
    Renderer _rend;
    public Vector2 additionalOffset = Vector2.zero;

    void Start()
    {
        _rend = GetComponent<Renderer>();

        // For example, a scale of 4 by 2 gives a tiling of 2 by 1.
        Vector2 newScale = new Vector2(transform.localScale.x, transform.localScale.y) * 0.5f;

        _rend.material.SetTextureScale("_MainTex", newScale);
        _rend.material.SetTextureOffset("_MainTex", additionalOffset);
    }
}
