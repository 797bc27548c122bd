/*
 * Splits a texture's pixel area into a given number of pieces and returns one mask texture per
 * piece, keeping each piece's bounds in the same order. It starts with one ShapeItem covering
 * every pixel and keeps cutting the piece with the most points until the count is reached, then
 * draws each piece.
 */
using System.Collections.Generic;
using UnityEngine;


public class ShapeFactory
{
    Texture2D tex;

    List<Vector4> shapeBounds = new List<Vector4>();

    public ShapeFactory(Texture2D tex)
    {
        this.tex = tex;
    }

    public List<Texture2D> CreatShapeImage(int shapeNum)
    {
        List<Texture2D> shapeTextures = new List<Texture2D>();
        List<ShapeItem> shapes = new List<ShapeItem>();

        shapeBounds.Clear();        

        for (int i = 0; i < shapeNum; i++)
        {
            shapeTextures.Add(new Texture2D(tex.width, tex.height));
        }       

        ShapeItem firstitem = new ShapeItem(tex);
        shapes.Add(firstitem);

        // Each cut splits shapes[0] and appends the other half. Sorting then moves the largest
        // piece to the front, so point counts [40, 60, 30] become [60, 40, 30].
        while (shapes.Count < shapeNum)
        {
            ShapeItem newshape = shapes[0].ClipPoints();
            shapes.Add(newshape);
            sortShapepoints(shapes);
        }

        for (int i = 0; i < shapes.Count; i++)
        { 
            shapeTextures[i] = shapes[i].drawfinalshape();
            shapeTextures[i].Apply();
            shapeBounds.Add(shapes[i].GetShapeBound());
        }

        return shapeTextures;
    }


    void sortShapepoints(List<ShapeItem> shape)
    {
        int max = 0;
        for (int i = 0; i < shape.Count; i++)
        {
            if (shape[i].GetPointNum() > shape[max].GetPointNum())
                max = i;
        }

        ShapeItem temp = shape[0];
        shape[0] = shape[max];
        shape[max] = temp;
    }

    /// <summary>
    /// Returns the live list, which the next CreatShapeImage call clears and refills.
    /// </summary>
    public List<Vector4> GetAllShapeBound()
    {
        return shapeBounds;
    }
}
