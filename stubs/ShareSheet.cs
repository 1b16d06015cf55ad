// Stand-in for the phone's share sheet: there is no phone here, so it prints the text, URL and
// image file it was handed.
using UnityEngine;

public static class ShareSheet
{
    public static void Share(string text, string url, string imagePath)
    {
        Debug.Log("Share: text \"" + text + "\" url \"" + url + "\" image " + imagePath);
    }
}
