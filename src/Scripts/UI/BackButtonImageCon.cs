using UnityEngine;

/// <summary>
/// The overlay that holds the back button ("back"), the dress-up button ("boy") and the guide masks
/// ("mask" over the screen, "boymask" over the dress-up button); it remembers which buttons a break page hid.
/// </summary>
public class BackButtonImageCon : MonoBehaviour
{
    public static BackButtonImageCon instance;

    private bool backButtonIsShow;
    private bool dressButtonIsShow;

    private void Awake()
    {
        instance = this;
    }

    public void SetbackButtonShowOrHide(bool show)
    {
        transform.Find("back").gameObject.SetActive(show);
    }

    public void SetDressUpButtonShowOrHide(bool show)
    {
        transform.Find("boy").gameObject.SetActive(show);
    }

    public void ShowMask(bool show)
    {
        transform.Find("mask").gameObject.SetActive(show);
    }

    public void ShowDressButtonMask(bool show)
    {
        transform.Find("boymask").gameObject.SetActive(show);
    }

    public void RecordBackButtonIsShow(bool isShow)
    {
        backButtonIsShow = isShow;
    }

    public void RecordDressButtonIsShow(bool isShow)
    {
        dressButtonIsShow = isShow;
    }

    public void RecordAllButton(bool backIsShow, bool dressIsShow)
    {
        backButtonIsShow = backIsShow;
        dressButtonIsShow = dressIsShow;
    }

    public bool GetbackButtonActive()
    {
        return backButtonIsShow;
    }

    public bool GetDressButtonActive()
    {
        return dressButtonIsShow;
    }
}
