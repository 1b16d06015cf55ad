/*
 * Shows the bundled help page in a WebViewObject. Awake creates it, loads Web/help.html from the
 * Android asset path and sets a bottom margin of 200, which ChangeWebViewMargins can change later.
 */
using UnityEngine;

public class WebviewManager : MonoBehaviour
{

    //表示用WebViewObject
    private WebViewObject webViewObject;

    //表示するページのURL
    private string getWebUrl()
    {
        string webUrl;
        string fileName = "Web/help.html";
        webUrl = "file:///android_asset/" + fileName;
        return webUrl;
    }

    public const int DEFAULT_MARGIN = 200; //下部の余白

    static System.Action<string> messageCallback;

    //起動時の呼び出し物（WebMain.Startが余白を変える前に作る）
    void Awake()
    {

        string webUrl = getWebUrl(); //表示urlを格納

        // WebViewObjectを作成して表示する
        webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
        // The message callback only logs what the page sends.
        webViewObject.Init(
            (msg) =>
            {
                Debug.Log(msg);
            },
            false, string.Empty, null, null, false);

        webViewObject.LoadURL(webUrl); //webUrlを元にwebページを表示

        //関数の高さや幅の設定部分
        webViewObject.SetMargins(0, 0, 0, DEFAULT_MARGIN);
        webViewObject.SetVisibility(true);

    }

    //下部余白の変更
    public void ChangeWebViewMargins(int bott)
    {
        // Only the bottom margin changes, and webViewObject exists only after Awake has run.
        webViewObject.SetMargins(0, 0, 0, bott);

    }

}
