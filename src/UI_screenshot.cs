/*
 * Popup that shows the latest screenshot from ScreenShotCon full-screen and enables ShotScreenCon
 * while open, passing it the photo type from the page data (empty when there is none).
 */
using UnityEngine;
using TinyTeam.UI;
using UnityEngine.UI;

public class UI_screenshot : TTUIPage {
    private Texture2D shotTex;
    public UI_screenshot () : base (UIType.PopUp, UIMode.DoNothing, UICollider.None) {
        uiPath = "UIPrefab/ScreenShot";
    }
    public override void Awake (GameObject go) {
        //背景白色和拍照背景自适应
        transform.Find ("bg_white").GetComponent<RectTransform> ().sizeDelta = new Vector2 (1136, Screen.height * 1136 / Screen.width);
        transform.Find ("photo").GetComponent<RectTransform> ().sizeDelta = new Vector2 (1136, Screen.height * 1136 / Screen.width);
    }
    public override void Active () {
        string photoType = string.Empty;
        if (data != null) {
            photoType = data.ToString ();
        }
        shotTex = ScreenShotCon.instance.GetShotTex ();
        transform.Find ("photo").GetComponent<Image> ().sprite = Sprite.Create (shotTex, new Rect (0, 0, shotTex.width, shotTex.height), new Vector2 (0.5f, 0.5f));
        transform.GetComponent<ShotScreenCon> ().SetPhotoType (photoType);
        transform.GetComponent<ShotScreenCon> ().enabled = true;
        base.Active ();
    }

    public override void Hide () {
        transform.GetComponent<ShotScreenCon> ().enabled = false;
        base.Hide ();
    }
}
