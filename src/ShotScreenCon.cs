/*
 * Closes the screenshot view and shows the ending page for the game named by photoType, either
 * when the left mouse button is released or after about two seconds. The static instance gives
 * other code a way to call SetPhotoType, and Awake overwrites it with the newest component.
 */
using UnityEngine;
using TinyTeam.UI;


public class ShotScreenCon : MonoBehaviour {
    public static ShotScreenCon instance;
    private string photoType = string.Empty;
    private float timer;

    private bool isquit;

    void Awake() {
        instance = this;
    }
	
	// Update is called once per frame
	void Update () {
        // Both a release and the timer close the page and reset timer to 0, so the next automatic
        // close comes two seconds later.
        if (Input.GetMouseButtonUp(0)) {
            TTUIPage.ClosePage<UI_screenshot>();
            timer = 0f;
            // Maps photoType to the page argument for boydress, girldress and coloring; any other
            // value, including the empty default, only closes the screenshot page.
            if (photoType == "boydress") {
                TTUIPage.ShowPage<UI_cookgameending>("BoyDressGame");
            }else if (photoType == "girldress") {
                TTUIPage.ShowPage<UI_cookgameending>("GirlDressGame");
            }else if (photoType=="coloring") {
                TTUIPage.ShowPage<UI_cookgameending>("CountryGame");
            }
        }

        // timer adds each frame's time from 0; once it reaches 2 seconds the same close-and-show
        // runs and timer restarts.
        if (timer < 2f) {
            timer = timer + Time.deltaTime;
        }
        else {
            timer = 0f;
            TTUIPage.ClosePage<UI_screenshot>();
            if (photoType == "boydress") {
                TTUIPage.ShowPage<UI_cookgameending>("BoyDressGame");
            }
            else if (photoType == "girldress") {
                TTUIPage.ShowPage<UI_cookgameending>("GirlDressGame");
            }
            else if (photoType == "coloring") {
                TTUIPage.ShowPage<UI_cookgameending>("CountryGame");
            }
        }
    }

    public void SetPhotoType(string _phototype){
        photoType = _phototype;
    }
}
