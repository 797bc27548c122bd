/*
 * Drives a two-piece matching puzzle in which a capital piece and a people piece must each be
 * dragged onto its outline. ChangeShape takes sprites and a size for each piece from the
 * GenerateShapes singleton, then scatters the movable fill pieces across the canvas. The check
 * methods compare each fill's anchoredPosition with its outline's and snap the fill into place
 * when it is closer than the given distance. The isCapitalFirst and isPersonFirst flags let each
 * single-piece check succeed only once, and nothing in this class resets them.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountryShapeCon : MonoBehaviour
{

    CoordinateTransform coordinate = new CoordinateTransform();

   /// <summary>
   /// Set false by the first successful CheckCapitalSucceed or CheckPersonSucceed; after that, the
   /// matching check returns false.
   /// </summary>
   bool isCapitalFirst = true;
    bool isPersonFirst = true;

    void SetCapitalShape()
    {
        transform.Find("bg_capital").GetComponent<Image>().sprite = GenerateShapes.instance.GetCapitalbgShape();
        transform.Find("fill_capital_bg").GetComponent<Image>().sprite = GenerateShapes.instance.GetCapitalShape();
        transform.Find("fill_capital_bg/fill_mask").GetComponent<Image>().sprite = GenerateShapes.instance.GetCapitalmaskShape();
        // One size is applied to the outline, the fill image and the fill's BoxCollider2D, so the
        // draggable hit area matches the drawn piece.
        Vector2 changesize = GenerateShapes.instance.GetCapitalBounds();
        transform.Find("bg_capital").GetComponent<RectTransform>().sizeDelta = changesize;
        transform.Find("fill_capital_bg").GetComponent<RectTransform>().sizeDelta = changesize;
        transform.Find("fill_capital_bg").GetComponent<BoxCollider2D>().size = changesize;
    }

    void SetPeopleShape()
    {
        transform.Find("bg_people").GetComponent<Image>().sprite = GenerateShapes.instance.GetPersonbgShape();
        transform.Find("fill_people_bg").GetComponent<Image>().sprite = GenerateShapes.instance.GetPersonShape();
        transform.Find("fill_people_bg/fill_people_mask").GetComponent<Image>().sprite = GenerateShapes.instance.GetPersonmaskShape();

        Vector2 changesize = GenerateShapes.instance.GetPersonBounds();
        transform.Find("bg_people").GetComponent<RectTransform>().sizeDelta = changesize;
        transform.Find("fill_people_bg").GetComponent<RectTransform>().sizeDelta = changesize;
        transform.Find("fill_people_bg").GetComponent<BoxCollider2D>().size = changesize;
    }

    void RandomPos()
    {
        RectTransform uiCanvasRect = GameObject.Find("Canvas").GetComponent<RectTransform>();
        transform.Find("fill_capital_bg").GetComponent<RectTransform>().anchoredPosition = coordinate.RandomGenerateUIPos(uiCanvasRect, uiCanvasRect);
        // Draws new random positions until the capital fill lies at least 40 units from its
        // outline.
        while (Vector2.Distance(transform.Find("fill_capital_bg").GetComponent<RectTransform>().anchoredPosition, transform.Find("bg_capital").GetComponent<RectTransform>().anchoredPosition) < 40)
        {
            transform.Find("fill_capital_bg").GetComponent<RectTransform>().anchoredPosition = coordinate.RandomGenerateUIPos(uiCanvasRect, uiCanvasRect);
        }

        var newPersonPos = coordinate.RandomGenerateUIPos(uiCanvasRect, uiCanvasRect);
        // The people fill must be at least 200 units from the capital fill and at least 40 from
        // its own outline. The candidate is kept in a local and only assigned once both conditions
        // hold.
        while (Vector2.Distance(transform.Find("fill_capital_bg").GetComponent<RectTransform>().anchoredPosition, newPersonPos) < 200 || Vector2.Distance(newPersonPos, transform.Find("bg_people").GetComponent<RectTransform>().anchoredPosition) < 40)
        {
            newPersonPos = coordinate.RandomGenerateUIPos(uiCanvasRect, uiCanvasRect);
        }
        transform.Find("fill_people_bg").GetComponent<RectTransform>().anchoredPosition = newPersonPos;
    }

    public void ChangeShape()
    {
        SetCapitalShape();
        SetPeopleShape();
        RandomPos();
    }

    public bool CheckGameSucceed(int distance)
    {
        bool capitalOK = false;
        bool personOK = false;

        // Both pieces are tested on every call, and each one within range is snapped onto its
        // outline even when the other is not. Example with distance 50: the capital, 30 away,
        // snaps; the people piece, 80 away, does not. The method returns false, but the capital
        // stays snapped. The test is strict, so a distance of 0 or below never succeeds.
        if (
            Vector2.Distance(transform.Find("fill_capital_bg").GetComponent<RectTransform>().anchoredPosition,
              transform.Find("bg_capital").GetComponent<RectTransform>().anchoredPosition) < distance)
        {
            transform.Find("fill_capital_bg").GetComponent<RectTransform>().anchoredPosition =
               transform.Find("bg_capital").GetComponent<RectTransform>().anchoredPosition;
            capitalOK = true;
        }


        if (
            Vector2.Distance(transform.Find("fill_people_bg").GetComponent<RectTransform>().anchoredPosition,
              transform.Find("bg_people").GetComponent<RectTransform>().anchoredPosition) < distance)
        {
            transform.Find("fill_people_bg").GetComponent<RectTransform>().anchoredPosition =
               transform.Find("bg_people").GetComponent<RectTransform>().anchoredPosition;
            personOK = true;
        }

        return capitalOK && personOK;

    }

    public bool CheckCapitalSucceed(int distance)
    {

        // Only the first successful call reports true; later calls return false without testing or
        // moving the piece.
        if (isCapitalFirst)
        {
            bool capitalOK = false;

            if (
                Vector2.Distance(transform.Find("fill_capital_bg").GetComponent<RectTransform>().anchoredPosition,
                  transform.Find("bg_capital").GetComponent<RectTransform>().anchoredPosition) < distance)
            {
                transform.Find("fill_capital_bg").GetComponent<RectTransform>().anchoredPosition =
                   transform.Find("bg_capital").GetComponent<RectTransform>().anchoredPosition;
                isCapitalFirst = false;
                capitalOK = true;
            }

            return capitalOK;
        }
        return false;
    }

    public bool CheckPersonSucceed(int distance)
    {
        if (isPersonFirst)
        {
            bool personOK = false;

            if (
                Vector2.Distance(transform.Find("fill_people_bg").GetComponent<RectTransform>().anchoredPosition,
                  transform.Find("bg_people").GetComponent<RectTransform>().anchoredPosition) < distance)
            {
                transform.Find("fill_people_bg").GetComponent<RectTransform>().anchoredPosition =
                   transform.Find("bg_people").GetComponent<RectTransform>().anchoredPosition;
                isPersonFirst = false;
                personOK = true;
            }

            return personOK;
        }
        return false;
    }

}
