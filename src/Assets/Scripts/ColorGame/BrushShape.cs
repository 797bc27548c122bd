using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shape of a paint brush: the pixel offsets it covers at a given size.
/// </summary>
public interface BrushShape
{
    /// <summary>
    /// Offsets are relative to where the brush lands, chosen per brushsize.
    /// </summary>
    List<Vector2> GetBrushShapePoints(int brushsize);
}
