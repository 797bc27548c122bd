/*
 * Fades the logo image in over two seconds, then hides this object, starts background music and
 * opens the UI_startscene page.
 */
using DG.Tweening;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;

public class StartAnimationCon : MonoBehaviour
{
    void Start()
    {
        transform.Find("lorrofen_logo").GetComponent<Image>().DOFade(1, 2f).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
            AudioManager.instance.setBgMusic();
            TTUIPage.ShowPage<UI_startscene>();
        });
    }
}
