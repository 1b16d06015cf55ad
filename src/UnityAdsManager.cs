/*
 * Wraps Unity Ads. An extension method turns a UnityAdsZoneId into its placement name, and the
 * singleton UnityAdsManager initializes the SDK, reports whether a placement is ready and shows
 * it. The show result is forwarded to one finish, skip or failure callback registered through
 * SetResultAds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public static class UnityAdsZoneIdExt
{
    public static string GetZoneId(this UnityAdsZoneId value)
    {
        // The enum value is cast to an index into this three-entry array, so only values 0 to 2
        // map to a name; the first and third both give video.
        string[] ids = { "video", "rewardedVideo", "video" };
        return ids[(int)value];
    }
}

public class UnityAdsManager : SingletonMonoBehaviour<UnityAdsManager>
{
    //広告を再生して終了、キャンセル、失敗
    public delegate void FinishUnityAds();
    public delegate void SkipUnityAds();
    public delegate void FailedUnityAds();

    private FinishUnityAds finishUnityAds;
    private SkipUnityAds skipUnityAds;
    private FailedUnityAds failedUnityAds;

    public string GameID_IOS = "YOUR_IOS_GAME_ID";
    public string GameID_Android = "YOUR_ANDROID_GAME_ID";

    void Start()
    {

    }

    /// <summary>
    /// 初期化及び広告再生準備
    /// </summary>
    protected override void Initialize()
    {

        // Initializes only when the SDK is not yet initialized or no ad is ready, and only where
        // Advertisement.isSupported is true.
        if (!Advertisement.isInitialized || !Advertisement.IsReady())
        {

            if (Advertisement.isSupported)
            {
                Advertisement.Initialize(GameID_Android);
            }

            StartInitialize();

        }

    }

    IEnumerator StartInitialize()
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// 指定したZoneの広告表示可能か
    /// </summary>
    /// <param name="_zoneId"></param>
    /// <returns></returns>
    public bool IsUnityAdsStatus(UnityAdsZoneId _zoneId = UnityAdsZoneId.DefaultZone)
    {
        string zoneId = _zoneId.GetZoneId();
        // Calling Initialize first lets a readiness query start initialization when it is needed.
        Initialize();
        return Advertisement.IsReady(zoneId);
    }

    /// <summary>
    /// UnityAdsの再生
    /// </summary>
    public void ShowAd(UnityAdsZoneId _zoneId = UnityAdsZoneId.DefaultZone)
    {
        string zoneId = _zoneId.GetZoneId();

        // If the placement is not ready, nothing is shown and no callback fires.
        if (Advertisement.IsReady(zoneId))
        {

            var options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };

            Advertisement.Show(zoneId, options);
        }
    }

    //広告再生結果の処理
    private void HandleShowResult(ShowResult result)
    {
        // Each result goes to the delegate stored by SetResultAds; unset delegates are skipped.
        switch (result)
        {
            case ShowResult.Finished:

                if (finishUnityAds != null)
                {
                    finishUnityAds();
                }

                break;

            case ShowResult.Skipped:

                if (skipUnityAds != null)
                {
                    skipUnityAds();
                }

                break;

            case ShowResult.Failed:

                if (failedUnityAds != null)
                {
                    failedUnityAds();
                }

                break;
        }
    }

    /// <summary>
    /// 広告の返却処理のセット
    /// </summary>
    public void SetResultAds(FinishUnityAds finish, SkipUnityAds skip, FailedUnityAds failed)
    {
        // Clearing before += means each call replaces the previous callbacks rather than adding to
        // them.
        finishUnityAds = null;
        skipUnityAds = null;
        failedUnityAds = null;
        finishUnityAds += finish;
        skipUnityAds += skip;
        failedUnityAds += failed;
    }
}
