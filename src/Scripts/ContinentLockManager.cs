using UnityEngine;

/// <summary>
/// Sits on the ChooseCountry page: shows or hides the lock of the continent on show.
/// </summary>
public class ContinentLockManager : MonoBehaviour
{
    private string currentContinent = string.Empty;

    public void SetCurrentContinent(string continentName)
    {
        currentContinent = continentName;
    }

    public void ShowLock()
    {
        bool isLock = false;
        if (currentContinent == "africa" || currentContinent == "europe" || currentContinent == "northamerica")
        {
            isLock = !LevelManager.instance.isContinentunLock(currentContinent);
            transform.Find(currentContinent + "/lock_bg").gameObject.SetActive(isLock);
        }
        transform.Find("lockbg").gameObject.SetActive(isLock);
    }
}
