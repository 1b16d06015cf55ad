// Stand-in for the Unity engine's assets and storage (UnityEngine): Resources (the game's art and
// sounds are missing, so each load gives a blank placeholder named after its path), Sprite,
// Texture2D (reads and writes real PNG files), WWW (reads local files; a failed load sets error), AudioClip and AudioSource
// (a speaker is a device: playing prints what would sound), Application's folders and PlayerPrefs
// (kept in a file under Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        static string persistent = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        static string temporary = Path.Combine(Path.GetTempPath(), "TemporaryCache");

        /// <summary>The save folder; the host picks it.</summary>
        public static string persistentDataPath { get { return Directory.CreateDirectory(persistent).FullName; } set { persistent = value; } }

        public static string temporaryCachePath { get { return Directory.CreateDirectory(temporary).FullName; } set { temporary = value; } }

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

        public static void SetFloat(string key, float value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue; }

        public static float GetFloat(string key, float defaultValue = 0) { return HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue; }

        public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? Values[key] : defaultValue; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteAll() { Values.Clear(); }

        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(AudioClip))
            {
                return (T)(Object)new AudioClip { name = path };
            }
            Sprite sprite = Sprite.Create(new Texture2D(4, 4) { name = path }, new Rect(0, 0, 4, 4), Vector2.zero);
            sprite.name = path;
            return (T)(Object)sprite;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class Texture2D : Object
    {
        static readonly byte[] SIGNATURE = { 137, 80, 78, 71, 13, 10, 26, 10 };

        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public int width { get; private set; }

        public int height { get; private set; }

        /// <summary>Takes the PNG's size; the pixels are not kept.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24 || !data.Take(8).SequenceEqual(SIGNATURE))
            {
                return false;
            }
            width = BigEndian(data, 16);
            height = BigEndian(data, 20);
            return true;
        }

        /// <summary>A valid PNG of this size, every pixel blank.</summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream png = new MemoryStream();
            png.Write(SIGNATURE);
            byte[] header = new byte[13];
            WriteBigEndian(header, 0, width);
            WriteBigEndian(header, 4, height);
            header[8] = 8;  // bit depth
            header[9] = 6;  // RGBA
            Chunk(png, "IHDR", header);
            MemoryStream pixels = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            {
                zlib.Write(new byte[(width * 4 + 1) * height]);
            }
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static int BigEndian(byte[] data, int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }

        static void WriteBigEndian(byte[] data, int at, int value)
        {
            for (int i = 0; i < 4; i++)
            {
                data[at + i] = (byte)(value >> (24 - 8 * i));
            }
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            byte[] number = new byte[4];
            WriteBigEndian(number, 0, data.Length);
            png.Write(number);
            png.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            WriteBigEndian(number, 0, (int)~crc);
            png.Write(number);
        }
    }

    /// <summary>Reads a local file path or file:// URL at once.</summary>
    public class WWW
    {
        public WWW(string url)
        {
            try
            {
                bytes = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring("file://".Length) : url);
            }
            catch (IOException e)
            {
                // As in Unity, a failed load gives no bytes and says why in error.
                bytes = new byte[0];
                error = e.Message;
            }
        }

        public byte[] bytes { get; private set; }

        public string error { get; private set; }

        public bool isDone { get { return true; } }

        public Texture2D texture
        {
            get
            {
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(bytes);
                return texture;
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Sound(clip, volume);
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1) { Sound(oneShot, volume * volumeScale); }

        void Sound(AudioClip sound, float level)
        {
            Debug.Log("♪ " + sound.name + (loop ? " (loop)" : string.Empty) + " volume " + level.ToString("0.##", CultureInfo.InvariantCulture) + (mute ? " muted" : string.Empty));
        }
    }
}
