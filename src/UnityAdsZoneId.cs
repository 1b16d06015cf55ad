/*
 * Names three ad zones as enum values.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public enum UnityAdsZoneId
{
  DefaultZone,
  RewardVideo,
  SkipVideo
}
