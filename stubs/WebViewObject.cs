// Stand-in for the web view plug-in (WebViewObject): there is no browser here. LoadURL reads the
// page (file:///android_asset/ is the StreamingAssets folder) and prints its text; the margins and
// visibility are kept so that a look at the scene shows them.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public string url { get; private set; }

    public string pageText { get; private set; }

    public int[] margins { get; private set; } = new int[4];

    public bool visibility { get; private set; }

    public void Init(Action<string> cb = null, bool transparent = false, string ua = "", Action<string> err = null, Action<string> ld = null, bool enableWKWebView = false)
    {
    }

    public void LoadURL(string address)
    {
        url = address;
        string path = address.Replace("file:///android_asset/", Application.streamingAssetsPath + "/");
        pageText = Regex.Replace(Regex.Replace(File.ReadAllText(path), "<[^>]*>", " "), @"\s+", " ").Trim();
        Debug.Log("WebView " + address + ": " + pageText);
    }

    public void SetMargins(int left, int top, int right, int bottom) { margins = new[] { left, top, right, bottom }; }

    public void SetVisibility(bool visible) { visibility = visible; }
}
