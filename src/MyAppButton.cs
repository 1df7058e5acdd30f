using UnityEngine;

/// <summary>
/// マイアプリボタン
/// </summary>
public class MyAppButton : PrineVan.UI.BaseButton
{
    /// <summary>
    /// ボタンクリック
    /// </summary>
    protected override void clickButton()
    {
        string url = System.String.Empty;

        #if UNITY_IPHONE
        url = "https://play.google.com/store/apps/developer?id=example.developer";
        #elif UNITY_ANDROID
        url = "https://play.google.com/store/apps/developer?id=example.developer";
        #else
        url = System.String.Empty;
        #endif

        if (System.String.Compare(url, System.String.Empty) != 0)
        {
            Application.OpenURL(url);
        }
    }
}
