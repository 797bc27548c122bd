/*
 * Builds a filled disc brush: each cell (i, j) of a 2·size square whose squared distance from
 * (size, size) is at most size squared; size 1 yields three cells.
 */
using System.Collections.Generic;
using UnityEngine;

public class Circle_Brush : BrushShape
{
    public List<Vector2> GetBrushShapePoints(int brushsize)
    {
        List<Vector2> circlePoints = new List<Vector2>();
        for (int i = 0; i < brushsize * 2; i++)
        {
            for (int j = 0; j < brushsize * 2; j++)
            {
                if ((i - brushsize) * (i - brushsize) + (j - brushsize) * (j - brushsize) <= brushsize * brushsize)
                {
                    circlePoints.Add(new Vector2(i, j));
                }
            }
        }

        return circlePoints;
    }
}
