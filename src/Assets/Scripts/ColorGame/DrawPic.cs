/*
 * Stamps a brush shape of one color onto a texture and can fill a texture with white. Draw asks
 * the shape for offsets on every call and writes pixels without Apply, so the caller must Apply;
 * ClearPic applies itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawPic
{
    private BrushShape brush;
    private Color32 color;
    private int brushSize;

    public DrawPic(BrushShape shape, Color32 color, int size)
    {
        this.brush = shape;
        this.color = color;
        this.brushSize = size;
    }

    public void SetBrushShape(BrushShape shape)
    {
        this.brush = shape;
    }
    public void SetBrushColor(Color32 color)
    {
        this.color = color;
    }
    public void SetBrushSize(int brushsize)
    {
        this.brushSize = brushsize;
    }

    //绘制方法
    public void Draw(Vector2 brushPos, Texture2D pic)
    {
        List<Vector2> brushShapePoints = brush.GetBrushShapePoints(brushSize);
        //点击一次能让画笔的形状内所有的颜色变为选择的颜色
        for (int i = 0; i < brushShapePoints.Count; i++)
        {
            // Offsets run from 0 up to twice the size, so subtracting brushSize centers the shape
            // on brushPos.
            pic.SetPixel((int)(brushPos.x + brushShapePoints[i].x - brushSize), (int)(brushPos.y + brushShapePoints[i].y - brushSize), color);
        }
    }
    //清除画布
    public void ClearPic(Texture2D pic)
    {
        Color32[] colors = new Color32[pic.width * pic.height];
        for (int i = 0; i < colors.Length; i++)
        {
            colors[i] = new Color32(255, 255, 255, 255);
        }
        pic.SetPixels32(colors);
        pic.Apply();
    }
}
