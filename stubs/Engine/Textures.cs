// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture and Sprite (Unity engine rendering), written
// from the game's calls: sizes held and read from image data, no pixels kept, no graphics device.
using System;

namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// Takes a PNG or JPEG file's size from its header; anything else fails and leaves an 8x8 texture, as in Unity.
        public bool LoadImage(byte[] data)
        {
            if (data != null && (Png(data, out int w, out int h) || Jpeg(data, out w, out h)))
            {
                width = w;
                height = h;
                return true;
            }
            width = height = 8;
            return false;
        }

        static int BigEndian(byte[] d, int at, int count)
        {
            int v = 0;
            for (int i = 0; i < count; i++) v = (v << 8) | d[at + i];
            return v;
        }

        // PNG: 8-byte signature, then the IHDR chunk whose data starts with width and height (4 bytes each).
        static bool Png(byte[] d, out int w, out int h)
        {
            w = h = 0;
            byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            if (d.Length < 24) return false;
            for (int i = 0; i < 8; i++) if (d[i] != sig[i]) return false;
            w = BigEndian(d, 16, 4);
            h = BigEndian(d, 20, 4);
            return w > 0 && h > 0;
        }

        // JPEG: walk the segments after SOI to a start-of-frame (SOF0..SOF15 but DHT C4, JPG C8, DAC CC),
        // whose data is precision (1 byte), height and width (2 bytes each).
        static bool Jpeg(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            int p = 2;
            while (p + 4 <= d.Length)
            {
                if (d[p] != 0xFF) return false;
                byte marker = d[p + 1];
                if (marker == 0xFF) { p++; continue; }
                if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { p += 2; continue; }
                int len = BigEndian(d, p + 2, 2);
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    if (p + 9 > d.Length) return false;
                    h = BigEndian(d, p + 5, 2);
                    w = BigEndian(d, p + 7, 2);
                    return w > 0 && h > 0;
                }
                if (marker == 0xD9 || marker == 0xDA) return false;
                p += 2 + len;
            }
            return false;
        }
    }

    public struct RenderTextureDescriptor
    {
        public RenderTextureDescriptor(int width, int height, RenderTextureFormat colorFormat, int depthBufferBits)
        {
            this.width = width;
            this.height = height;
            this.colorFormat = colorFormat;
            this.depthBufferBits = depthBufferBits;
            useMipMap = false;
            autoGenerateMips = true;
            sRGB = false;
        }

        public int width { get; set; }
        public int height { get; set; }
        public RenderTextureFormat colorFormat { get; set; }
        public int depthBufferBits { get; set; }
        public bool useMipMap { get; set; }
        public bool autoGenerateMips { get; set; }
        public bool sRGB { get; set; }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(RenderTextureDescriptor desc)
        {
            width = desc.width;
            height = desc.height;
        }

        /// There is no graphics device to create the texture on.
        public bool Create() => false;
        public bool IsCreated() => false;
    }

    public sealed class Sprite : Object
    {
        Sprite() { }

        public Texture2D texture { get; private set; }
        /// The part of the texture the sprite shows, in pixels.
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture == null) throw new ArgumentNullException(nameof(texture));
            return new Sprite { texture = texture, rect = rect, name = "" };
        }
    }
}
