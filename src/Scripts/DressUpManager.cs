using UnityEngine;
using DG.Tweening;
/// <summary>
/// Start is empty, so this component adds no behaviour at startup.
/// </summary>
public class DressUpManager : MonoBehaviour
{



    // Use this for initialization
    void Start()
    {

    }
}
