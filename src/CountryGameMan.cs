/*
 * Shows one of four mini-game children of this object and restarts it for a given country name.
 * Start wires the return button to request an ad through GameData, play a click sound, show the
 * UI_countrymain page, hide this object and call PlayBG(false). ShowGame swaps the visible child
 * only when the index changes and stores the new index in CurrentGameNum. It then always calls
 * ResetGame, which passes the country name to the manager component of that child.
 */
using TinyTeam.UI;
using UnityEngine;
using UnityEngine.UI;

public class CountryGameMan : MonoBehaviour
{
    /// <summary>
    /// Index of the visible game: 0 flaggame, 1 colorgame, 2 cookgame, 3 puzzlegame. It starts at
    /// 0, so a first ShowGame(0, ...) toggles nothing and relies on flaggame already being active.
    /// </summary>
    int CurrentGameNum = 0;

    // Use this for initialization
    void Start()
    {
        transform.Find("btn_return").GetComponent<Button>().onClick.AddListener(() =>
        {
            GameData.Instance.GetShowbackAD();
            AudioManager.instance.PlayButtonSound();
            TTUIPage.ShowPage<UI_countrymain>();
            gameObject.SetActive(false);
            AudioManager.instance.PlayBG(false);
        });
    }

    public void ShowGame(int GameNum, string countryName)
    {

        // Example: with CurrentGameNum 0, ShowGame(2, name) turns cookgame on and flaggame off,
        // stores 2, then resets cookgame. An index outside 0 to 3 activates nothing, but it still
        // hides the current game and is stored.
        if (GameNum != CurrentGameNum)
        {
            switch (GameNum)
            {
                case 0:
                    transform.Find("flaggame").gameObject.SetActive(true);
                    break;

                case 1:
                    transform.Find("colorgame").gameObject.SetActive(true);
                    break;

                case 2:
                    transform.Find("cookgame").gameObject.SetActive(true);
                    break;

                case 3:
                    transform.Find("puzzlegame").gameObject.SetActive(true);
                    break;
            }

            switch (CurrentGameNum)
            {

                case 0:
                    transform.Find("flaggame").gameObject.SetActive(false);

                    break;

                case 1:
                    transform.Find("colorgame").gameObject.SetActive(false);

                    break;

                case 2:
                    transform.Find("cookgame").gameObject.SetActive(false);

                    break;

                case 3:
                    transform.Find("puzzlegame").gameObject.SetActive(false);

                    break;
            }

            CurrentGameNum = GameNum;
        }

        ResetGame(CurrentGameNum, countryName);
    }

    void ResetGame(int gameNum, string countryname)
    {

        switch (gameNum)
        {
            case 0:
                transform.Find("flaggame").GetComponent<FlagGameManager>().GenerateCountry(countryname);
                break;

            case 1:
                // The color game's manager sits on a nested child, not on colorgame itself.
                transform.Find("colorgame/ColorGameMan").GetComponent<ColorGameManager>().SetDrawAnimalbg(countryname);
                break;

            case 2:
                transform.Find("cookgame").GetComponent<CookGameMan>().GenerateCookGames(countryname);
                break;

            case 3:
                transform.Find("puzzlegame").GetComponent<PuzzleGameMan>().GenerateImageShapes(countryname);
                break;
        }

    }


}
