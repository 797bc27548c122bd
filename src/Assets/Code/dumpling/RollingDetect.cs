/*
 * Ends the rolling step when any tagged collider enters this trigger. It hides this object and the
 * draggable pin and fades in the flake, then hides the board, shows the plate and slides the meat
 * tray in.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RollingDetect : MonoBehaviour
{

    int RollingNum;
    bool isfirstSucceed = true;


    private void OnTriggerEnter2D(Collider2D other)
    {
        // isfirstSucceed lets the step run only once.
        if (other.tag != "Untagged" && isfirstSucceed)
        {
            isfirstSucceed = false;
            transform.gameObject.SetActive(false);
            transform.parent.transform.Find("rolling_con").gameObject.SetActive(false);
            transform.parent.transform.Find("flake").GetComponent<Image>().DOFade(1, 2).OnComplete(() =>
            {
                transform.parent.gameObject.SetActive(false); 
                transform.parent.transform.parent.transform.Find("plate_target").gameObject.SetActive(true);
                transform.parent.transform.parent.transform.Find("tray/tray_meat").GetComponent<RectTransform>().DOAnchorPos(new Vector2(400, -280), 0.5f);
            });         
        }
    }
}
