/*
 * Holds one piece of a texture's pixel area as a list of pixel coordinates. ClipPoints cuts the
 * piece along a line through its bounding-box center and a random second point, keeping one side
 * and handing the other to a new ShapeItem. drawfinalshape renders the points as opaque white on a
 * transparent texture of the source size and records their bounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShapeItem
{
    Texture2D tex;

    /// <summary>
    /// Fully transparent white for every pixel; used as the background when drawing.
    /// </summary>
    Color32[] color;

    List<Vector2> points = new List<Vector2>();

    Vector4 shapeBounds = Vector4.zero;

    public ShapeItem(Texture2D tex)
    {
        this.tex = tex;
        color = new Color32[tex.width * tex.height];

        for (int i = 0; i < tex.width; i++)
        {
            for (int j = 0; j < tex.height; j++)
            {
                points.Add(new Vector2(i, j));
            }
        }

        for (int i = 0; i < tex.width * tex.height; i++)
        {
            color[i] = new Color32(255, 255, 255, 0);
        }
    }

    public ShapeItem ClipPoints()
    {
        ShapeItem rightItem = new ShapeItem(tex);

        Vector2 centerpoint = GetCenterPoint();

        Vector2 skew = Vector2.zero;

        // When the center lies within 5 pixels of the texture middle, the second point stays
        // within 8 pixels of it on that axis. For a fresh 100x100 piece the center is (49, 49) and
        // |49 - 50| = 1, so skew.x comes from 41 to 57 and skew.y from 10 to 89, giving a steep
        // cut.
        if (Mathf.Abs(centerpoint.x - tex.width / 2) < 5)
        {
            skew.x = Random.Range(centerpoint.x - 8f, centerpoint.x + 8f);
            skew.y = Random.Range(10, tex.height - 10);
            
        }
        else if(Mathf.Abs(centerpoint.y - tex.height / 2) < 5)
        {
            skew.x = Random.Range(10, tex.width - 10);
            skew.y = Random.Range(centerpoint.y - 8f, centerpoint.y + 8f);
        }
        else
        {
            skew.x = Random.Range(10, tex.width - 10);
            skew.y = Random.Range(10, tex.height - 10);
        }

        // The cut line needs two distinct points, so a second point equal to the center is
        // redrawn.
        while (Vector2.Distance(skew, centerpoint) == 0)
        {
            skew.x = Random.Range(10, tex.width - 10);
            skew.y = Random.Range(10, tex.height - 10);
        }
        
        List<Vector2> leftshape = new List<Vector2>();
        List<Vector2> rightshape = new List<Vector2>();

        for (int i = 0; i < points.Count; i++)
        {
            // Points on or below the line through skew and the center stay in this item; the rest
            // move to the new one.
            if (points[i].y - skew.y <= (points[i].x - skew.x) * (centerpoint.y - skew.y) / (centerpoint.x - skew.x))
            {
                leftshape.Add(points[i]);
            }
            else
            {
                rightshape.Add(points[i]);
            }
        }

        SetShapePoints(leftshape);

        rightItem.SetShapePoints(rightshape);

        return rightItem;
    }

    public void SetShapePoints(List<Vector2> points)
    {
        if (this.points.Count != 0)
            this.points.Clear();

        // Keeps the passed list itself rather than a copy.
        this.points = points;
    }

    public int GetPointNum()
    {
        return points.Count;
    }

    /// <summary>
    /// Needs at least one point, since the bounds start from points[0]. Bounds are stored as (xmin,
    /// ymin, xmax, ymax), and the caller must Apply the texture.
    /// </summary>
    public Texture2D drawfinalshape()
    {       
        Texture2D shapeTex = new Texture2D(tex.width, tex.height);

        shapeBounds.x = points[0].x;
        shapeBounds.y = points[0].y;

        shapeBounds.z = points[0].x;
        shapeBounds.w = points[0].y;

        shapeTex.SetPixels32(color);

        for (int i = 0; i < points.Count; i++)
        {
            shapeTex.SetPixel((int)points[i].x, (int)points[i].y, new Color32(255, 255, 255, 255));

            if (points[i].x > shapeBounds.z)
                shapeBounds.z = points[i].x;
            else if (points[i].x < shapeBounds.x)
                shapeBounds.x = points[i].x;

            if (points[i].y > shapeBounds.w)
                shapeBounds.w = points[i].y;
            else if (points[i].y < shapeBounds.y)
                shapeBounds.y = points[i].y;
        }

        return shapeTex;
    }

    /// <summary>
    /// Finds the bounding-box center with integer division, so x from 0 to 99 gives 49.
    /// </summary>
    Vector2 GetCenterPoint()
    {
        int xmax = (int)points[0].x;
        int ymax = (int)points[0].y;
        int xmin = (int)points[0].x;
        int ymin = (int)points[0].y;

        for (int i = 0; i < points.Count; i++)
        {            
            if (points[i].x > xmax)
                xmax = (int)points[i].x;
            else if (points[i].x < xmin)
                xmin = (int)points[i].x;

            if (points[i].y > ymax)
                ymax = (int)points[i].y;
            else if (points[i].y < ymin)
                ymin = (int)points[i].y;
        }

        Vector2 center = new Vector2((xmin + xmax)/2, (ymin + ymax)/2);
        return center;
    }

    public Vector4 GetShapeBound()
    {
        return shapeBounds;
    }
}
