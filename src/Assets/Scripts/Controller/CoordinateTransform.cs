/*
 * Maps points between Unity screen coordinates, a rectangle given by its lower-left and
 * upper-right corners, and a pixel grid of a given size, and picks random UI positions. The
 * methods share no state; the screen-to-pixel and pixel-to-screen conversions invert each other
 * for the same corners and size.
 */
using UnityEngine;

public class CoordinateTransform
{
    public CoordinateTransform()
    {
    }

    public Vector2 TransformScreenToPixelPos(Vector3 ScreenPoint, Vector3 Screenleftdown, Vector3 Screenrightup, Vector2 ScreenSize)
    {
        Vector2 retpoint = Vector2.zero;

        // Linear remap, e.g. corners x 100..300, size 1000, point 200 gives 100/200*1000 = 500;
        // equal corners divide by zero.
        retpoint.x = (ScreenPoint.x - Screenleftdown.x) / (Screenrightup.x - Screenleftdown.x) * ScreenSize.x;
        retpoint.y = (ScreenPoint.y - Screenleftdown.y) / (Screenrightup.y - Screenleftdown.y) * ScreenSize.y;

        return retpoint;
    }

    public Vector2 RandomGenerateUIPos(RectTransform MainCanvas, RectTransform parent)
    {
        Vector2 MainCanvasSizeDelta = MainCanvas.sizeDelta;
        // Integer Random.Range excludes the upper bound, so points fall in the middle 40% of the
        // screen.
        int iRandomX = Random.Range((int)(Screen.width * 0.3f), (int)(Screen.width * 0.7f));
        int iRandomY = Random.Range((int)(Screen.height * 0.3f), (int)(Screen.height * 0.7f));
        Vector2 screenpoint = new Vector2(iRandomX, iRandomY);
        
        Vector2 retpoint = Vector2.zero;

        // The bool result is ignored; retpoint holds the point in parent's local space.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parent, screenpoint, Camera.main, out retpoint);

        return retpoint;
    }

    public Vector2 TransformPixelToScreenPos(Vector2 PixelPos, Vector3 Screenleftdown, Vector3 Screenrightup, Vector2 ScreenSize)
    {
        Vector2 retpoint = Vector2.zero;

        // Inverse of the earlier remap: pixel 500 gives 0.5*200+100 = 200.
        retpoint.x = (PixelPos.x / ScreenSize.x ) * (Screenrightup.x - Screenleftdown.x) + Screenleftdown.x;
        retpoint.y = (PixelPos.y / ScreenSize.y) * (Screenrightup.y - Screenleftdown.y) + Screenleftdown.y;

        return retpoint;
    }

    public Vector2 TransformWorldToPixelPos(Vector3 worldPoint, Vector2 Screenleftdown, Vector2 Screenrightup, Vector2 ScreenSize)
    {
        Vector2 retPixelPoint = Vector2.zero;
        // Assigning to Vector2 drops the screen depth (z).
        Vector2 ScreenPoint = Camera.main.WorldToScreenPoint(worldPoint);
        
        retPixelPoint.x = (ScreenPoint.x - Screenleftdown.x )/ (Screenrightup.x - Screenleftdown.x) * ScreenSize.x;
        retPixelPoint.y = (ScreenPoint.y - Screenleftdown.y) / (Screenrightup.y - Screenleftdown.y) * ScreenSize.y;

        return retPixelPoint;
    }
}
