/*
 * Declares a normal page with no mode behaviour and no collider that loads its prefab from
 * UIPrefab/NullPage.
 */
using TinyTeam.UI;
using UnityEngine;


public class UI_NuLLPage : TTUIPage
{
    public UI_NuLLPage() : base(UIType.Normal, UIMode.DoNothing, UICollider.None)
    {
        uiPath = "UIPrefab/NullPage";
    }

    public override void Active()
    {
        base.Active();
    }

    public override void Hide()
    {
        base.Hide();

    }
}
