/*
 * Animates a dress-up figure built from child images and swaps its skin, eye, hair and clothes
 * sprites for textures passed in. Update runs an idle blink loop and a short laugh pose, both
 * gated by beginPlayAnimation. Separately, and whatever that flag is, it shakes a sibling photo
 * button on a timer. The blink and laugh code share isOpneEye and isWhiteSkin: the closed-eye
 * overlay shown is the one matching the skin, so SetIsWhiteSkin swaps overlays if the eyes are
 * shut at that moment.
 */
using UnityEngine;
using DG;
using DG.Tweening;

public class DressUpPerson : MonoBehaviour
{
    private bool isOpneEye = true;
    private float changeEyetimer = 0f;
    private bool isWhiteSkin = true;
    /// <summary>
    /// Counts blink ticks spent with eyes open; the eyes close on the tick after it reaches 2.
    /// </summary>
    private float openEyeNum = 0;
    private bool isluagh = false;
    private float laughtimer = 0f;
    private bool beginPlayAnimation = true;
    /// <summary>
    /// Seconds until the photo button next shakes: 10 at start and after SetPhotoButtonShakeTime, 5
    /// after each shake.
    /// </summary>
    private float phototimer = 10;
    
    private float timer = 0f;
    public void SetSkinColor(Texture2D skin)
    {
        // Wraps the whole texture in a new sprite with a centred pivot; the other setters do the
        // same for their own child image.
        transform.GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create(skin, new Rect(0, 0, skin.width, skin.height), new Vector2(0.5f, 0.5f));
    }

    public void SetEyesColor(Texture2D eyecolor)
    {
        transform.Find("eyebg/eyecenter").GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create(eyecolor, new Rect(0, 0, eyecolor.width, eyecolor.height), new Vector2(0.5f, 0.5f));
    }

    public void Sethair(Texture2D hair)
    {
        transform.Find("hair").GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create(hair, new Rect(0, 0, hair.width, hair.height), new Vector2(0.5f, 0.5f));
    }

    public void SetClothes(Texture2D cloth)
    {
        transform.Find("clothes").GetComponent<UnityEngine.UI.Image>().sprite = Sprite.Create(cloth, new Rect(0, 0, cloth.width, cloth.height), new Vector2(0.5f, 0.5f));
    }

    public void SetIsWhiteSkin(bool iswhite)
    {
        // Returns early when the value is unchanged. While the eyes are open neither closed
        // overlay is visible, so only the flag changes.
        if (isWhiteSkin == iswhite)
            return;
        isWhiteSkin = iswhite;
        if (iswhite)
        {
            if (!isOpneEye)
            {
                transform.Find("EyeClose/eyecloseblackskin").gameObject.SetActive(false);
                transform.Find("EyeClose/eyeclosewhiteskin").gameObject.SetActive(true);
            }
        }
        else
        {
            if ( !isOpneEye )
            {
                transform.Find("EyeClose/eyecloseblackskin").gameObject.SetActive(true);
                transform.Find("EyeClose/eyeclosewhiteskin").gameObject.SetActive(false);
            }
        }

    }

	// Update is called once per frame
	void Update ()
    {
        if (beginPlayAnimation)
        {
            // While laughing, the eyes are forced open and blinking pauses. laughtimer adds frame
            // time until it passes 1 second, and then the normal face returns.
            if (isluagh)
            {
                if( !isOpneEye )
                {
                    if (isWhiteSkin)
                    {
                        transform.Find("EyeClose/eyeclosewhiteskin").gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.Find("EyeClose/eyecloseblackskin").gameObject.SetActive(false);
                    }

                    transform.Find("eyebg").gameObject.SetActive(true);
                    isOpneEye = true;
                }

                if (laughtimer > 1)
                {
                    transform.Find("eyebrowMousenormal").gameObject.SetActive(true);
                    transform.Find("eyebrowMouselaugh").gameObject.SetActive(false);
                    isluagh = false;
                    laughtimer = 0;
                }
                else
                {
                    laughtimer += Time.deltaTime;
                }
            }
            else
            {
                // Blink tick: changeEyetimer must reach 0.5 seconds before a step runs. With eyes
                // open, the first two ticks raise openEyeNum from 0 to 2, the third closes the
                // eyes and resets it, and the next tick reopens them. A cycle is therefore about
                // 1.5 seconds open and 0.5 seconds shut.
                if (changeEyetimer < 0.5f)
                {
                    changeEyetimer += Time.deltaTime;
                }
                else
                {
                    if (isOpneEye)
                    {
                        if (openEyeNum < 2)
                        {
                            openEyeNum++;
                        }
                        else
                        {
                            if (isWhiteSkin)
                            {
                                transform.Find("EyeClose/eyecloseblackskin").gameObject.SetActive(false);
                                transform.Find("EyeClose/eyeclosewhiteskin").gameObject.SetActive(true);
                            }
                            else
                            {
                                transform.Find("EyeClose/eyeclosewhiteskin").gameObject.SetActive(false);
                                transform.Find("EyeClose/eyecloseblackskin").gameObject.SetActive(true);
                            }

                            isOpneEye = false;
                            transform.Find("eyebg").gameObject.SetActive(false);
                            openEyeNum = 0;
                        }
                    }
                    else
                    {
                        if (isWhiteSkin)
                        {
                            transform.Find("EyeClose/eyeclosewhiteskin").gameObject.SetActive(false);
                        }
                        else
                        {
                            transform.Find("EyeClose/eyecloseblackskin").gameObject.SetActive(false);
                        }

                        transform.Find("eyebg").gameObject.SetActive(true);
                        isOpneEye = true;
                    }

                    changeEyetimer = 0f;
                }
            }
        }
        // This runs outside the animation gate. When timer reaches phototimer it restarts and the
        // interval drops to 5 seconds. btn_photo then shows its particle child and shakes for 1
        // second (strength 5, vibrato 10, randomness 90, fading out), hiding the particle when the
        // shake completes.
        if( timer < phototimer )
        {
            timer += Time.deltaTime;
        }
        else
        {
            timer = 0f;
            phototimer = 5;
            transform.parent.transform.Find("btn_photo/btn_partical").gameObject.SetActive(true);
            transform.parent.transform.Find("btn_photo").GetComponent<RectTransform>().DOShakeAnchorPos(1, 5, 10, 90, false, true).OnComplete(()=> { transform.parent.transform.Find("btn_photo/btn_partical").gameObject.SetActive(false); });
        }
    }

    /// <summary>
    /// Restarts the photo countdown at the longer 10-second interval and hides the particle. A
    /// shake already playing is not stopped, so its completion callback still runs.
    /// </summary>
    public void SetPhotoButtonShakeTime()
    {
        timer = 0f;
        phototimer = 10;
        transform.parent.transform.Find("btn_photo/btn_partical").gameObject.SetActive(false);
    }

    /// <summary>
    /// Ignored while already laughing, so repeated calls do not lengthen the 1-second laugh. The
    /// timer that ends the laugh only advances while beginPlayAnimation is true.
    /// </summary>
    public void Laugh()
    {
        if (!isluagh)
        {
            transform.Find("eyebrowMousenormal").gameObject.SetActive(false);
            transform.Find("eyebrowMouselaugh").gameObject.SetActive(true);
            isluagh = true;
        }
    }

    public void SetBeginPlayAnimation(bool beginplay)
    {
        // Stopping the animation reopens the eyes and hides the matching closed overlay, so the
        // figure is not left mid-blink. openEyeNum and changeEyetimer are kept and resume when the
        // animation is turned back on.
        if (!beginplay)
        {
            if (isWhiteSkin)
            {
                transform.Find("EyeClose/eyeclosewhiteskin").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("EyeClose/eyecloseblackskin").gameObject.SetActive(false);
            }

            transform.Find("eyebg").gameObject.SetActive(true);
            isOpneEye = true;
        }
        beginPlayAnimation = beginplay;
    }
}
