/*
 * Holds a jigsaw piece's texture-pixel bounds for the position helpers.
 */
using UnityEngine;

public class ShapeBound : MonoBehaviour
{
    Vector4 bounds = Vector4.zero;
    public void SetBound(Vector4 v)
    {
        bounds = v;
    }
    public Vector4 GetBound()
    {
        return bounds;
    }
}
