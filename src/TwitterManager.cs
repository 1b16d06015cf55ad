/*
 * Builds file paths under the streaming and temporary folders. SocialImageShare is an iterator, so
 * it must be started as a coroutine: it writes the sprite's texture as share.png, waits one frame,
 * then calls ShareSheet.Share.
 */
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 画像の保存場所とSNSへの画像共有
/// </summary>
public class TwitterManager
{
	public static string GetStreamingPath(string fileName)
	{
		return Application.streamingAssetsPath + "/" + fileName;
	}

	public static string GetTemporaryPath(string fileName)
	{
		return Application.temporaryCachePath + "/" + fileName;
	}

	//画像をPNGで一時フォルダに書き出し、共有シートに渡す
	public static IEnumerator SocialImageShare(Sprite sprite, string text, string url)
	{
		string imagePath = GetTemporaryPath("share.png");
		File.WriteAllBytes(imagePath, sprite.texture.EncodeToPNG());
		yield return null;

		ShareSheet.Share(text, url, imagePath);
	}
}
