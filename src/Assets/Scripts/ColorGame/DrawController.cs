/*
 * Turns a single touch into brush strokes on a white texture shown by the Animal/drawbg image.
 * Start builds the canvas from the RectTransform size and records the screen positions of two
 * corner markers; LateUpdate raycasts on each pressed frame, maps the point to a canvas pixel
 * through CoordinateTransform and stamps the brush with DrawPic. firstPos carries the last stamped
 * pixel between frames, and Vector2.zero means no stroke is in progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrawController : MonoBehaviour
{
    private Texture2D drawcanvas;
    private DrawPic DrawColor;

    /// <summary>
    /// Corner positions are taken once in Start, so later moves of the image or screen size changes
    /// are not reflected in the mapping.
    /// </summary>
    private Vector2 ImageLeftDown = Vector2.zero;
    private Vector2 ImageRightUp = Vector2.zero;

    private CoordinateTransform coordinate = new CoordinateTransform();
    /// <summary>
    /// Read only when DrawPic is built in Start; changing it afterwards does not change the stamp
    /// size.
    /// </summary>
    public int brushSize = 5;
    private Vector2 firstPos = Vector2.zero;
    private void Start()
    {
        DrawColor = new DrawPic(new Circle_Brush(), new Color32(255, 76, 95, 255), brushSize);
        Vector2 canvassize = transform.GetComponent<RectTransform>().sizeDelta;
        drawcanvas = new Texture2D((int)canvassize.x, (int)canvassize.y);
        DrawColor.ClearPic(drawcanvas);
        transform.Find("Animal/drawbg").GetComponent<Image>().sprite = Sprite.Create(drawcanvas, new Rect(0, 0, drawcanvas.width, drawcanvas.height), new Vector2(0.5f, 0.5f));
        ImageLeftDown = Camera.main.WorldToScreenPoint(transform.Find("Animal/drawbg/Left-Down").transform.position);
        ImageRightUp = Camera.main.WorldToScreenPoint(transform.Find("Animal/drawbg/Right-Up").transform.position);
    }

    private void LateUpdate()
    {
        //多指头触碰不进行绘制
        if (Input.touchCount == 1)
        {
            if (Input.GetMouseButtonDown(0))
            {
                //检测点击
                if (transform.Find("bg_reference").gameObject.activeSelf)
                {
                    transform.Find("bg_reference").gameObject.SetActive(false);
                }
                // A zero direction makes the ray test only the point under the pointer; pressing
                // outside any collider leaves firstPos unchanged.
                RaycastHit2D raycast = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (raycast.collider != null)
                {
                    if (raycast.collider.gameObject.tag == "DrawImage")
                    {
                        //获取绘制坐标
                        firstPos = coordinate.TransformScreenToPixelPos(Input.mousePosition, ImageLeftDown, ImageRightUp, new Vector2(drawcanvas.width, drawcanvas.height));
                    }
                    else
                    {
                        firstPos = Vector2.zero;
                    }
                }
            }

            if (Input.GetMouseButton(0))
            {
                RaycastHit2D raycast = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (raycast.collider != null)
                {
                    if (raycast.collider.gameObject.tag == "DrawImage")
                    {
                        //获取绘制坐标
                        Vector2 ImagePos = coordinate.TransformScreenToPixelPos(Input.mousePosition, ImageLeftDown, ImageRightUp, new Vector2(drawcanvas.width, drawcanvas.height));
                        //第二次以上点击
                        //插值，使其绘制比较平滑
                        if (Vector2.Distance(firstPos, ImagePos) > 5 && firstPos != Vector2.zero)
                        {
                            Vector2 startPos = firstPos;
                            float steps = Vector2.Distance(startPos, ImagePos) / 3;
                            for (int i = 1; i < steps + 1; i++)
                            {
                                firstPos = Vector2.Lerp(startPos, ImagePos, i / steps);
                                DrawColor.Draw(firstPos, drawcanvas);
                            }
                            // One Apply after all stamps uploads the changes once per frame.
                            drawcanvas.Apply();
                        }


                        //第一次
                        else
                        {
                            // Covers a new stroke and moves of 5 pixels or less, which get a
                            // single stamp.
                            DrawColor.Draw(ImagePos, drawcanvas);
                            firstPos = ImagePos;
                            drawcanvas.Apply();
                        }

                    }
                }
            }

            //松开手指
            if (Input.GetMouseButtonUp(0))
            {
                firstPos = Vector2.zero;
            }

        }



    }

    /// <summary>
    /// Works only after Start has created DrawColor.
    /// </summary>
    public void SetBrushColor(Color32 colorD)
    {
        DrawColor.SetBrushColor(colorD);
    }

    public void ClearDrawCanvas()
    {
        if (drawcanvas != null)
        {
            Color32[] colors = new Color32[drawcanvas.width * drawcanvas.height];
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = new Color32(255, 255, 255, 255);
            }
            drawcanvas.SetPixels32(colors);
            drawcanvas.Apply();
        }

    }
}
