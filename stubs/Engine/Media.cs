// Stand-in for the Unity engine's web requests (real HTTP through HttpClient, honouring http_proxy),
// textures kept as PNG bytes, sprites, materials, sounds (reported, not heard) and the animator's bools.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    /// <summary>A GET, or a POST when there is data; the request ends before the constructor returns.</summary>
    public class WWW : IDisposable
    {
        byte[] bytes = new byte[0];

        public string text { get; private set; }
        public string error { get; private set; }
        public int bytesDownloaded { get { return bytes.Length; } }

        public WWW(string url) : this(url, (byte[])null, null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form.data, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                string proxy = Environment.GetEnvironmentVariable("http_proxy");
                HttpClientHandler handler = new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy(proxy) };
                using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
                {
                    HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                    if (postData != null)
                    {
                        request.Content = new ByteArrayContent(postData);
                        request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    }
                    foreach (KeyValuePair<string, string> h in headers ?? new Dictionary<string, string>())
                        request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    HttpResponseMessage response = client.Send(request);
                    bytes = response.Content.ReadAsByteArrayAsync().Result;
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
            text = Encoding.UTF8.GetString(bytes);
        }

        /// <summary>The downloaded picture, or null when the bytes are not a PNG.</summary>
        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(0, 0);
                return t.LoadImage(bytes) ? t : null;
            }
        }

        public void Dispose()
        {
        }
    }

    public class WWWForm
    {
        List<string> fields = new List<string>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? string.Empty));
        }

        public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    /// <summary>Keeps PNG bytes; width and height come from the PNG header.</summary>
    public class Texture2D : Texture
    {
        byte[] png;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
                return false;
            png = data;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }

        public byte[] EncodeToPNG()
        {
            return png;
        }

        /// <summary>There is no picture to read: the texture stays blank at its size.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class Material : Object
    {
        public Color color;
        public Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Nothing is heard: each clip played is reported with the name of the source's object.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            if (clip != null)
                Engine.Report(name + ": " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null)
                Engine.Report(name + ": " + oneShot.name);
        }
    }

    /// <summary>Keeps the bools that the scripts set; the host reads them back.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>A change shows as the animation it starts or ends.</summary>
        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value)
                Engine.Report(this.name + ": " + name + (value ? " on" : " off"));
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        internal override void OnCloned()
        {
            bools = new Dictionary<string, bool>(bools);
        }
    }

    /// <summary>Nothing is drawn.</summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
