/*
 * Drives the continent map where the player picks a country. Awake wires one button per country:
 * it plays a click sound, asks GameData for the entry ad, opens UI_countrymain with that country's
 * name as page data and hides this page. Active takes a continent name from page data, shows only
 * that continent's group and plays its spoken name. For africa, europe or northamerica it may also
 * open a purchase or unlock popup. The lock buttons on those three continents open the unlock map
 * page and pass the continent name to LevelManager. On first run a mask with a blinking arrow
 * points the player to Australia.
 */
using DG.Tweening;
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;

public class UI_choosecountry : TTUIPage
{
    /// <summary>
    /// Holds the last continent received through page data. It persists across activations, so an
    /// activation with null data repeats the popup checks for that same continent.
    /// </summary>
    string continentnameC = string.Empty;
    /// <summary>
    /// Name of the continent child now shown. ShowContinent reads it to hide the previous group
    /// before showing a new one.
    /// </summary>
    string CurrentContinentName = string.Empty;

    public UI_choosecountry() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIPrefab/ChooseCountry";
    }

    public override void Awake(GameObject go)
    {
        // Every child path must match the prefab hierarchy exactly. transform.Find returns null
        // for a missing path, and the chained GetComponent call then throws during Awake.
        transform.Find("africa/point_southaferica").GetComponent<Button>().onClick.
         AddListener(() =>
         {
             AudioManager.instance.PlayButtonSound();
             GameData.Instance.showEnterGameAD();
             // This string becomes UI_countrymain's page data, which tells that page which country
             // to load.
             TTUIPage.ShowPage<UI_countrymain>("southafrica");
             Hide();
         });
        transform.Find("africa/point_kenya").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("kenya");
              Hide();
          });
        transform.Find("africa/point_egypt").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("egypt");
              Hide();
          });

        // The lock button opens the unlock page without hiding the map, and it passes africa to
        // SetCurrentContinentUnlock. This africa lock also requests the entry ad, which the europe
        // and northamerica locks do not.
        transform.Find("africa/lock_bg/lock").GetComponent<Button>().onClick.
         AddListener(() =>
         {
             TTUIPage.ShowPage<UI_unlockmappage>();
             GameData.Instance.showEnterGameAD();
             LevelManager.instance.SetCurrentContinentUnlock("africa");

         });

        transform.Find("asia/point_china").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("china");
              Hide();
          });
        transform.Find("asia/point_japan").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("japan");
              Hide();
          });
        transform.Find("asia/point_india").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("india");
              Hide();
          });
        transform.Find("asia/point_thailand").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("thailand");
              Hide();
          });
      
        transform.Find("europe/point_britain").GetComponent<Button>().onClick.
         AddListener(() =>
         {
             AudioManager.instance.PlayButtonSound();
             GameData.Instance.showEnterGameAD();
             TTUIPage.ShowPage<UI_countrymain>("britain");
             Hide();
         });
        transform.Find("europe/point_germany").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("germany");
              Hide();
          });
        transform.Find("europe/point_netherlands").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("netherlands");
              Hide();
          });
        transform.Find("europe/point_russia").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("russia");
              Hide();
          });
        transform.Find("europe/point_france").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("france");
              Hide();
          });
        transform.Find("europe/point_greece").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("greece");
              Hide();
          });
        transform.Find("europe/point_italy").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("italy");
              Hide();
          });
        transform.Find("europe/point_spain").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("spain");
              Hide();
          });
        transform.Find("europe/point_finland").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("finland");
              Hide();
          });

        transform.Find("europe/lock_bg/lock").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              TTUIPage.ShowPage<UI_unlockmappage>();
              LevelManager.instance.SetCurrentContinentUnlock("europe");

          });

        transform.Find("northamerica/point_canada").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("canada");
              Hide();
          });
        transform.Find("northamerica/point_america").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              AudioManager.instance.PlayButtonSound();
              GameData.Instance.showEnterGameAD();
              TTUIPage.ShowPage<UI_countrymain>("america");
              Hide();
          });
        transform.Find("northamerica/point_mexico").GetComponent<Button>().onClick.
         AddListener(() =>
         {
             AudioManager.instance.PlayButtonSound();
             GameData.Instance.showEnterGameAD();
             TTUIPage.ShowPage<UI_countrymain>("mexico");
             Hide();
         });

        transform.Find("northamerica/lock_bg/lock").GetComponent<Button>().onClick.
          AddListener(() =>
          {
              TTUIPage.ShowPage<UI_unlockmappage>();
              LevelManager.instance.SetCurrentContinentUnlock("northamerica");

          });



        transform.Find("oceania/point_austrilia").GetComponent<Button>().onClick.
       AddListener(() =>
       {
           AudioManager.instance.PlayButtonSound();
           GameData.Instance.showEnterGameAD();
           TTUIPage.ShowPage<UI_countrymain>("australia");
           Hide();
       });

        transform.Find("oceania/point_newzealand").GetComponent<Button>().onClick.
       AddListener(() =>
       {
           AudioManager.instance.PlayButtonSound();
           GameData.Instance.showEnterGameAD();
           TTUIPage.ShowPage<UI_countrymain>("newzealand");
           Hide();
       });

        transform.Find("southamerica/point_brazil").GetComponent<Button>().onClick.
       AddListener(() =>
       {
           AudioManager.instance.PlayButtonSound();
           GameData.Instance.showEnterGameAD();
           TTUIPage.ShowPage<UI_countrymain>("brazil");
           Hide();
       });
        transform.Find("southamerica/point_peru").GetComponent<Button>().onClick.
       AddListener(() =>
       {
           AudioManager.instance.PlayButtonSound();
           GameData.Instance.showEnterGameAD();
           TTUIPage.ShowPage<UI_countrymain>("peru");
           Hide();
       });

        // Going back to the world map calls SetAllContinentLock first and requests the back ad
        // instead of the entry ad.
        transform.Find("btn_return").GetComponent<Button>().onClick.
         AddListener(() =>
         {
             AudioManager.instance.PlayButtonSound();
             GameData.Instance.GetShowbackAD();
             LevelManager.instance.SetAllContinentLock();
             TTUIPage.ShowPage<UI_worldmapmain>();
             Hide();
         });


        //点击澳大利亚mask
        transform.Find("mask/btn_australia").GetComponent<Button>().onClick.
        AddListener(() =>
        {
            AudioManager.instance.PlayButtonSound();
            // Turns off the first-run mask and kills the arrow's looping fade. Australia then
            // opens without hiding this page and without an ad request, unlike the map pins.
            transform.Find("mask").gameObject.SetActive(false);
            transform.Find("mask/point/Image").GetComponent<Image>().DOKill();
            BackButtonImageCon.instance.ShowDressButtonMask(true);
            TTUIPage.ShowPage<UI_countrymain>("australia");
        });

        // PlayerPrefs.GetString returns an empty string for an unset key, so the mask keeps
        // appearing until some code stores a FirstGame value. This page never writes that key.
        if (PlayerPrefs.GetString("FirstGame") == string.Empty)
        {
            transform.Find("mask").gameObject.SetActive(true);
            // A fade to 0 over 0.2 seconds with SetLoops(-1, Yoyo) makes the arrow blink without
            // end, until DOKill runs when the mask is tapped.
            transform.Find("mask/point/Image").GetComponent<Image>().DOFade(0f, 0.2f).SetLoops(-1, LoopType.Yoyo);//第一次进入游戏，显示Arrow MASK,
            BackButtonImageCon.instance.ShowMask(true);
        }



    }

    public override void Active()
    {
        // With data, the continent is passed to ContinentLockManager, shown and announced. Without
        // data, the continent shown before stays visible and no voice plays.
        if (data != null)
        {
            continentnameC = data.ToString();
            transform.GetComponent<ContinentLockManager>().SetCurrentContinent(continentnameC);
            ShowContinent(continentnameC);
            PlayConteninetNameVoice(continentnameC);
        }

        //isBuyContinent 判断洲
        if (continentnameC != string.Empty)
        {
            // africa and europe open their shop popup only when IapManager reports them unbought.
            // northamerica opens the unlock popup on every such activation, with no purchase
            // check. Other continents open nothing. Each popup is parented under UIRoot/PopupRoot.
            if (continentnameC == "africa")
            {
                if (!IapManager.instance.isBuyAfrica())
                {
                    UIManager.instance.ShowAfricaShop(GameObject.Find("UIRoot/PopupRoot").transform);
                }
            }
            else if (continentnameC == "europe")
            {
                if (!IapManager.instance.isBuyEurope())
                {
                    UIManager.instance.ShowEuropeShop(GameObject.Find("UIRoot/PopupRoot").transform);

                }
            }
            else if (continentnameC == "northamerica")
            {
                UIManager.instance.ShowUnlockPage(GameObject.Find("UIRoot/PopupRoot").transform);

            }
        }



        // Expand matching is applied on every activation. UI_boydressupgame.Hide sets it back to
        // Shrink.
        GameObject.Find("UIRoot").GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;

        base.Active();

    }

    public override void Hide()
    {
        base.Hide();
    }

    private void ShowContinent(string continentname)
    {
        // For example, showing europe after africa disables the africa child first. Showing the
        // same continent again skips the disable, and the first call skips it because nothing has
        // been shown yet.
        if (CurrentContinentName != string.Empty && CurrentContinentName != continentname)
        {
            transform.Find(CurrentContinentName).gameObject.SetActive(false);
        }
        transform.Find(continentname).gameObject.SetActive(true);
        CurrentContinentName = continentname;

        // Only these three continents have lock layers. Their own lock_bg and the shared lockbg
        // both follow LevelManager's unlock state. Any other continent forces the shared lockbg
        // off, so one left over from a locked continent does not stay on screen.
        if (continentname == "africa")
        {
            transform.Find("africa/lock_bg").gameObject.SetActive(!LevelManager.instance.isContinentunLock("africa"));
            transform.Find("lockbg").gameObject.SetActive(!LevelManager.instance.isContinentunLock("africa"));
        }
        else if (continentname == "europe")
        {
            transform.Find("europe/lock_bg").gameObject.SetActive(!LevelManager.instance.isContinentunLock("europe"));
            transform.Find("lockbg").gameObject.SetActive(!LevelManager.instance.isContinentunLock("europe"));
        }
        else if (continentname == "northamerica")
        {
            transform.Find("northamerica/lock_bg").gameObject.SetActive(!LevelManager.instance.isContinentunLock("northamerica"));
            transform.Find("lockbg").gameObject.SetActive(!LevelManager.instance.isContinentunLock("northamerica"));
        }
        else
        {
            transform.Find("lockbg").gameObject.SetActive(false);
        }




    }

    /// <summary>
    /// Maps a continent name to a voice clip. Every name passes through unchanged except asia,
    /// whose clip is requested as Asia. Unknown names play nothing.
    /// </summary>
    private void PlayConteninetNameVoice(string continentname)
    {
        switch (continentname)
        {
            case "southamerica":
                AudioManager.instance.PlayVoice("southamerica");
                break;
            case "northamerica":
                AudioManager.instance.PlayVoice("northamerica");
                break;
            case "europe":
                AudioManager.instance.PlayVoice("europe");
                break;
            case "africa":
                AudioManager.instance.PlayVoice("africa");
                break;
            case "asia":
                AudioManager.instance.PlayVoice("Asia");
                break;
            case "oceania":
                AudioManager.instance.PlayVoice("oceania");
                break;
            default:
                break;

        }


    }





}
