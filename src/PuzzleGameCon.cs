/*
 * Runs a jigsaw in which one picture is cut into pieces that the player drags from tray slots onto
 * a target area. GenerateShapeObj builds a piece object for each cut texture and hides them all;
 * the next FixedUpdate places each piece at its shapePos slot and shows it. Update drags pieces
 * tagged ImageShape so the visible part stays under the cursor. On every release, CheckGameSucceed
 * snaps close pieces to the target, returns the rest to their slots and reports whether every
 * piece is in. Both position helpers convert between a piece's texture-pixel bounds, held in
 * ShapeBound, and screen space through corner markers on the piece.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using TinyTeam.UI;

public class PuzzleGameCon : MonoBehaviour
{
    private List<GameObject> shapes = new List<GameObject>();
    /// <summary>
    /// Scale a piece has while it sits in the tray; a dragged piece is set to 1.
    /// </summary>
    public float ZoomLevel = 0.2f;
    private int ShapesNum = 5;
    /// <summary>
    /// Largest anchored distance from correntArea at which a piece still counts as placed.
    /// </summary>
    public int distanceThreshold=38;
    Vector2 TexSize;
    /// <summary>
    /// Tray slots, matched to pieces by index; needs at least as many entries as there are pieces.
    /// </summary>
    public List<Transform> shapePos;
    /// <summary>
    /// Indices of pieces already placed, so the particle and sound fire only on a piece's first
    /// placement.
    /// </summary>
    private List<int> succeedPuzzle = new List<int>();
    private bool ResetShapePos=true;
    private bool isGameEnd;
    private void FixedUpdate()
    {
        // Positioning happens here rather than in GenerateShapeObj. Pieces are shown only after
        // all of them have moved.
        if (ResetShapePos)
        {
            for (int i = 0; i < shapes.Count; i++)
            {
                shapes[i].GetComponent<RectTransform>().anchoredPosition = CalculateShapePosFormWorldPos(shapes[i], TexSize, shapePos[i].position);
            }
            for (int i = 0; i < shapes.Count; i++)
            {
                shapes[i].SetActive(true);
            }
            ResetShapePos = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);//鼠标射线检测，移动物体
            if (hit.collider != null)
            {
                switch (hit.collider.gameObject.tag)
                {
                    case "ImageShape":
                        {
                            AudioManager.instance.PlayButtonSound();
                            break;
                        }
                }
                
            }
        }
        if (Input.GetMouseButton(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);//鼠标射线检测，移动物体
            
            if (hit.collider != null)
            {
                switch (hit.collider.gameObject.tag)
                {
                    case "ImageShape":
                        {
                            // Scale and position are set relative to the piece's current parent.
                            // The piece is then moved out of the succeedpuzzle container under
                            // this transform, and CheckGameSucceed puts it back.
                            hit.collider.gameObject.transform.localScale = new Vector3(1, 1, 1);
                            hit.collider.gameObject.GetComponent<RectTransform>().anchoredPosition = CalculateShapePosFormScreenPos(hit.collider.gameObject, TexSize, Input.mousePosition);
                            hit.collider.gameObject.transform.SetParent(transform);
                            break;
                        }
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // The single & runs CheckGameSucceed on every release even after the game has ended,
            // so pieces are still snapped or returned; isGameEnd only stops the page from being
            // scheduled twice.
            if (CheckGameSucceed(shapes)&!isGameEnd)
            {
                StartCoroutine(WaitSecondsShowPage(2f));
                isGameEnd = true;
            }
        }
    }
    /// <summary>
    /// Starts a round for finalTex. It resets the end state and destroys earlier pieces. It then
    /// has ShapeFactory cut ShapesNum piece textures the size of finalTex, along with their pixel
    /// bounds, and builds one piece object per texture.
    /// </summary>
    public void GenerateShapeObj(Texture2D finalTex)
    {
        isGameEnd = false;
        transform.Find("succeed_partical").gameObject.SetActive(false);
        ResetShapePos = true;
        if (shapes.Count != 0)
        {
            for (int i = 0; i < shapes.Count; i++)
            {
                Destroy(shapes[i]);
            }
            shapes.Clear();
            Resources.UnloadUnusedAssets();
        }
        succeedPuzzle.Clear();
        GameObject go = Resources.Load("Texture/PuzzleGame/PuzzlePrefab/ImageClip") as GameObject;
        // The factory gets a blank texture of the same size, not finalTex; the piece sprites below
        // use finalTex's full width and height as their rect.
        ShapeFactory shapefactory = new ShapeFactory(new Texture2D(finalTex.width, finalTex.height));
        List<Texture2D> shapepices = shapefactory.CreatShapeImage(ShapesNum);
        List<Vector4> shapeBounds = shapefactory.GetAllShapeBound();
        TexSize = new Vector2(finalTex.width, finalTex.height);
        transform.Find("puzzle_partical").gameObject.SetActive(false);
        for (int i = 0; i < shapepices.Count; i++)
        {
            GameObject newshape = Instantiate<GameObject>(go, Vector3.zero, Quaternion.identity);
            // MainImage shows the whole picture, while the root Image shows only this piece's
            // texture.
            newshape.transform.Find("MainImage").GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create(finalTex, new Rect(0, 0, finalTex.width, finalTex.height), new Vector2(0.5f, 0.5f));
            // A bound holds min x, min y, max x and max y in texture pixels. The collider is that
            // rect moved from the bottom-left origin to the centred pivot. Example: a 400x300
            // texture with bound (100, 50, 200, 150) gives size (100, 100) and offset (100 - 200 +
            // 50, 50 - 150 + 50) = (-50, -50).
            Vector2 size = new Vector2(shapeBounds[i].z - shapeBounds[i].x, shapeBounds[i].w - shapeBounds[i].y);
            newshape.GetComponent<BoxCollider2D>().size = size;
            newshape.GetComponent<BoxCollider2D>().offset = new Vector2(shapeBounds[i].x - finalTex.width / 2 + size.x / 2, shapeBounds[i].y - finalTex.height / 2 + size.y / 2);
            newshape.GetComponent<ShapeBound>().SetBound(shapeBounds[i]);
            newshape.gameObject.tag = "ImageShape";
            newshape.transform.SetParent(transform.Find("succeedpuzzle").transform);
            newshape.transform.localScale = new Vector3(ZoomLevel, ZoomLevel, ZoomLevel);
            newshape.GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create(shapepices[i], new Rect(0, 0, finalTex.width, finalTex.height), new Vector2(0.5f, 0.5f));
            shapes.Add(newshape);
        }
        SetShapePos(new Vector2(finalTex.width, finalTex.height));
    }
    /// <summary>
    /// Returns true only if every piece is within distanceThreshold of correntArea; an empty list
    /// returns true.
    /// </summary>
    private bool CheckGameSucceed(List<GameObject> shapes)
    {
        bool result = true;
        bool hasCorrect = false;
        for (int i = 0; i < shapes.Count; i++)
        {
            if (Vector2.Distance(shapes[i].GetComponent<RectTransform>().anchoredPosition, transform.Find("correntArea").GetComponent<RectTransform>().anchoredPosition) > distanceThreshold)
            {
                result = false;
                shapes[i].transform.localScale = new Vector3(ZoomLevel, ZoomLevel, ZoomLevel);
                shapes[i].GetComponent<RectTransform>().anchoredPosition = CalculateShapePosFormWorldPos(shapes[i], TexSize, shapePos[i].position);
            }
            else
            {
                shapes[i].GetComponent<RectTransform>().anchoredPosition3D = transform.Find("correntArea").GetComponent<RectTransform>().anchoredPosition;
                // Disabling the collider keeps the raycast from picking up a placed piece again.
                shapes[i].GetComponent<BoxCollider2D>().enabled = false;
                if (!succeedPuzzle.Contains(i))
                {
                    hasCorrect = true;
                    succeedPuzzle.Add(i);
                    // The particle appears at the mouse's world point and is hidden half a second
                    // later.
                    transform.Find("succeed_partical").position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    transform.Find("succeed_partical").gameObject.SetActive(true);
                    StartCoroutine(HideObjectAfterTime(transform.Find("succeed_partical").gameObject, 0.5f));
                }
            }
            shapes[i].transform.SetParent(transform.Find("succeedpuzzle").transform);
        }
        if (hasCorrect)
        {
            AudioManager.instance.PlayOtherSound("rightpuzzle");
        }
        return result;
    }
    /// <summary>
    /// Finds the anchored position that puts the centre of the piece's visible part on targetPos, a
    /// world point. The bound centre in texture pixels is scaled onto the screen span between the
    /// Left_Down and Right_Up markers. Its offset from the picture centre is subtracted from the
    /// target's screen point, and the result is converted into the parent's local space. Example:
    /// texture 400x300, bound centre (300, 150), markers at (100, 100) and (300, 250) give a centre
    /// of (250, 175). Its offset from (200, 175) is (50, 0), so a target at screen (500, 400)
    /// becomes (450, 400) before conversion.
    /// </summary>
    private Vector2 CalculateShapePosFormWorldPos(GameObject go, Vector2 bgsize, Vector3 targetPos)
    {
        Vector4 bound = go.GetComponent<ShapeBound>().GetBound();//相对中心点位置
        Vector2 anshorWorldScreenPos = new Vector2((bound.x + bound.z) / 2, (bound.y + bound.w) / 2);//相对中心点的图片中心
        Vector2 shapeCenterScreenPos = Vector2.zero;
        Vector2 screenLeftDown = Camera.main.WorldToScreenPoint(go.transform.Find("Left_Down").transform.position);
        Vector2 screenRightUp = Camera.main.WorldToScreenPoint(go.transform.Find("Right_Up").transform.position);
        shapeCenterScreenPos.x = (anshorWorldScreenPos.x / bgsize.x) * (screenRightUp.x - screenLeftDown.x) + screenLeftDown.x;
        shapeCenterScreenPos.y = (anshorWorldScreenPos.y / bgsize.y) * (screenRightUp.y - screenLeftDown.y) + screenLeftDown.y;
        Vector2 shape2shapeCenterScreenPosDir = shapeCenterScreenPos - (screenLeftDown + screenRightUp) / 2;
        Vector2 shapeAnchorTargetScreenPos = Camera.main.WorldToScreenPoint(targetPos);
        Vector2 shapeCenterTargetScreenPos = shapeAnchorTargetScreenPos  - new Vector2(shape2shapeCenterScreenPosDir.x, shape2shapeCenterScreenPosDir.y);
        Vector2 shapeCenterTargetPos = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(go.transform.parent.GetComponent<RectTransform>(), shapeCenterTargetScreenPos, Camera.main, out shapeCenterTargetPos);
        return shapeCenterTargetPos;
    }
    /// <summary>
    /// Same conversion as CalculateShapePosFormWorldPos, but targetPos is already a screen point,
    /// such as the mouse position.
    /// </summary>
    private Vector2 CalculateShapePosFormScreenPos(GameObject go, Vector2 bgsize,Vector3 targetPos)
    {
        Vector4 bound = go.GetComponent<ShapeBound>().GetBound();
        Vector2 anshorWorldScreenPos = new Vector2((bound.x + bound.z) / 2, (bound.y + bound.w) / 2);
        Vector2 shapeCenterScreenPos = Vector2.zero;
        Vector2 screenLeftDown = Camera.main.WorldToScreenPoint(go.transform.Find("Left_Down").transform.position);
        Vector2 screenRightUp = Camera.main.WorldToScreenPoint(go.transform.Find("Right_Up").transform.position);
        shapeCenterScreenPos.x = (anshorWorldScreenPos.x / bgsize.x) * (screenRightUp.x - screenLeftDown.x) + screenLeftDown.x;
        shapeCenterScreenPos.y = (anshorWorldScreenPos.y / bgsize.y) * (screenRightUp.y - screenLeftDown.y) + screenLeftDown.y;
        Vector2 shape2shapeCenterScreenPosDir = shapeCenterScreenPos - (screenLeftDown + screenRightUp) / 2;
        Vector2 shapeCenterTargetScreenPos = targetPos - new Vector3(shape2shapeCenterScreenPosDir.x, shape2shapeCenterScreenPosDir.y,0);
        Vector2 shapeCenterTargetPos = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(go.transform.parent.GetComponent<RectTransform>(), shapeCenterTargetScreenPos, Camera.main, out shapeCenterTargetPos);
        return shapeCenterTargetPos;
    }

    /// <summary>
    /// Hides every piece; the next FixedUpdate places and shows them.
    /// </summary>
    public void SetShapePos(Vector2 TexSize)
    {
        for (int i = 0; i < shapes.Count; i++)
        {
            shapes[i].SetActive(false);
        }
    }
    IEnumerator HideObjectAfterTime(GameObject go, float time)
    {
        yield return new WaitForSeconds(time);
        go.gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the completion particle for the given time, hides it, then opens the ending page with
    /// the CountryGame argument.
    /// </summary>
    IEnumerator WaitSecondsShowPage(float time)
    {
        transform.Find("puzzle_partical").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        transform.Find("puzzle_partical").gameObject.SetActive(false);
        TTUIPage.ShowPage<UI_cookgameending>("CountryGame");
    }
}
