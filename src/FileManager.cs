/*
 * Static helpers that turn image files into Unity sprites and textures. LoadStreamingImage runs as
 * a coroutine that caches a bundled image under a temporary path and then loads that copy through
 * a file URL, while the other methods run synchronously. SpriteFromFile chains Texture2DFromFile
 * into SpriteFromTexture2D, and LoadSpriteStrimingAssets also ends in SpriteFromTexture2D.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;

public class FileManager
{
    /// <summary>
    /// Copies the bundled image into temporary storage on first successful use, then always loads
    /// from that copy and sizes the image to the texture's pixel size.
    /// </summary>
    public static IEnumerator LoadStreamingImage(string imgName, Image image)
    {
        string streamImgPath = TwitterManager.GetStreamingPath(imgName);
        string imagePath = TwitterManager.GetTemporaryPath(imgName); // get path in the IOS

        // check if there's already a file cached
        if (!File.Exists(imagePath))
        {
            WWW www = new WWW(streamImgPath);
            yield return www;

            // A failed download is not cached, so a later call tries again.
            if (string.IsNullOrEmpty(www.error))
            {
                File.WriteAllBytes(imagePath, www.bytes);
            }
        }

        imagePath = "file://" + imagePath;
        WWW file = new WWW(imagePath);
        yield return file;

        // The pivot is the center here, unlike SpriteFromTexture2D, which pivots at the
        // bottom-left corner.
        Sprite tempSprite = Sprite.Create(file.texture, new Rect(0f, 0f, file.texture.width, file.texture.height), new Vector2(0.5f, 0.5f));
        image.sprite = tempSprite;

        image.SetNativeSize();
    }

    public static Sprite LoadSpriteStrimingAssets(string filename)
    {
        string filepath = Application.streamingAssetsPath + "/" + filename;
        Debug.Log("LoadSpriteStrimingAssets path " + filepath);

        WWW www = new WWW(filepath);
        // Spins on the calling thread until the request finishes, so the caller gets the sprite
        // directly rather than through a coroutine.
        while (!www.isDone) { } // wait until done loading

        return SpriteFromTexture2D(www.texture);
    }

    public static Sprite SpriteFromFile(string path)
    {
        Debug.Log("SpriteFromFile " + path);
        Sprite sprite = null;
        Texture2D texture = Texture2DFromFile(path);

        // A missing file leaves texture null, and then null is returned instead of a sprite.
        if (texture)
        {
            Debug.Log("SpriteFromFile texture");
            sprite = SpriteFromTexture2D(texture);
        }
        texture = null;

        return sprite;
    }

    public static Sprite SpriteFromTexture2D(Texture2D texture)
    {
        Debug.Log("SpriteFromTexture2D texture");
        Sprite sprite = null;
        if (texture)
        {
            sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), Vector2.zero);
        }

        return sprite;
    }

    public static Texture2D Texture2DFromFile(string path)
    {
        Debug.Log("Texture2DFromFile path");
        Texture2D texture = null;
        if (File.Exists(path))
        {
            Debug.Log("Texture2DFromFile fike ok");
            FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader(fileStream);
            byte[] buf = reader.ReadBytes((int)reader.BaseStream.Length);
            reader.Close();
            fileStream.Dispose();
            fileStream = null;

            if (buf != null)
            {
                // Reads two 4-byte big-endian integers starting at offset 16, width first and then
                // height; for example, bytes 0,0,1,0 give ((0*256+0)*256+1)*256+0 = 256.
                int pos = 16;

                int width = 0;
                for (int i = 0; i < 4; i++)
                {
                    width = width * 256 + buf[pos++];
                }

                int height = 0;
                for (int i = 0; i < 4; i++)
                {
                    height = height * 256 + buf[pos++];
                }

                texture = new Texture2D(width, height);
                // LoadImage decodes the whole buffer into the texture and resizes it to the
                // decoded image.
                texture.LoadImage(buf);
            }
            buf = null;
        }
        return texture;
    }
}
