// Stand-in for the Unity engine's Texture2D (a pixel array with a PNG decoder), Sprite, Material and SpriteRenderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32,
        ARGB32,
        RGB24
    }

    public enum FilterMode
    {
        Point,
        Bilinear,
        Trilinear
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class Texture2D : Texture
    {
        private Color[] mPixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false)
        {
        }

        /// <summary>
        /// The format, mipChain and linear arguments are ignored here, unlike Unity, where they set
        /// the pixel format, mipmaps and colour space.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            Resize(width, height);
        }

        private void Resize(int w, int h)
        {
            width = w;
            height = h;
            mPixels = new Color[w * h];
        }

        public Color[] GetPixels() => (Color[])mPixels.Clone();

        /// <summary>
        /// Out-of-range coordinates are always clamped here, while Unity clamps or repeats them by
        /// the texture's wrapMode.
        /// </summary>
        public Color GetPixel(int x, int y) => mPixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height)
            {
                mPixels[y * width + x] = color;
            }
        }

        /// <summary>
        /// Empty here, since pixels are read straight from the array; Unity's Apply uploads
        /// SetPixel changes to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>
        /// Only 8-bit non-interlaced PNG in grey, grey-alpha, RGB or RGBA is decoded here, anything
        /// else gives false; Unity also reads JPG and the other PNG formats.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            try
            {
                return DecodePng(data);
            }
            catch (Exception e) when (e is InvalidDataException || e is IOException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                return false;
            }
        }

        private static int ReadInt(byte[] d, int at) => (d[at] << 24) | (d[at + 1] << 16) | (d[at + 2] << 8) | d[at + 3];

        private bool DecodePng(byte[] data)
        {
            byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
            if (data == null || data.Length < 8)
            {
                return false;
            }
            for (int i = 0; i < 8; i++)
            {
                if (data[i] != signature[i])
                {
                    return false;
                }
            }
            int w = 0, h = 0, depth = 0, colorType = -1, interlace = 0;
            var idat = new MemoryStream();
            for (int at = 8; at + 8 <= data.Length;)
            {
                int length = ReadInt(data, at);
                string type = System.Text.Encoding.ASCII.GetString(data, at + 4, 4);
                int body = at + 8;
                if (type == "IHDR")
                {
                    w = ReadInt(data, body);
                    h = ReadInt(data, body + 4);
                    depth = data[body + 8];
                    colorType = data[body + 9];
                    interlace = data[body + 12];
                }
                else if (type == "IDAT")
                {
                    idat.Write(data, body, length);
                }
                else if (type == "IEND")
                {
                    break;
                }
                at = body + length + 4;
            }
            int channels = colorType == 0 ? 1 : colorType == 2 ? 3 : colorType == 4 ? 2 : colorType == 6 ? 4 : 0;
            if (w <= 0 || h <= 0 || depth != 8 || channels == 0 || interlace != 0)
            {
                return false;
            }

            int stride = w * channels;
            var raw = new byte[h * (stride + 1)];
            idat.Position = 0;
            using (var z = new ZLibStream(idat, CompressionMode.Decompress))
            {
                int read = 0;
                while (read < raw.Length)
                {
                    int n = z.Read(raw, read, raw.Length - read);
                    if (n == 0)
                    {
                        return false;
                    }
                    read += n;
                }
            }

            var image = new byte[h * stride];
            for (int row = 0; row < h; row++)
            {
                int filter = raw[row * (stride + 1)];
                int src = row * (stride + 1) + 1;
                int dst = row * stride;
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= channels ? image[dst + i - channels] : 0;
                    int b = row > 0 ? image[dst - stride + i] : 0;
                    int c = i >= channels && row > 0 ? image[dst - stride + i - channels] : 0;
                    int x = raw[src + i];
                    switch (filter)
                    {
                        case 0: break;
                        case 1: x += a; break;
                        case 2: x += b; break;
                        case 3: x += (a + b) / 2; break;
                        case 4: x += Paeth(a, b, c); break;
                        default: return false;
                    }
                    image[dst + i] = (byte)x;
                }
            }

            Resize(w, h);
            for (int row = 0; row < h; row++)
            {
                int y = h - 1 - row;
                for (int x = 0; x < w; x++)
                {
                    int p = row * stride + x * channels;
                    float r = image[p] / 255f;
                    Color col = channels switch
                    {
                        1 => new Color(r, r, r, 1f),
                        2 => new Color(r, r, r, image[p + 1] / 255f),
                        3 => new Color(r, image[p + 1] / 255f, image[p + 2] / 255f, 1f),
                        _ => new Color(r, image[p + 1] / 255f, image[p + 2] / 255f, image[p + 3] / 255f)
                    };
                    mPixels[y * w + x] = col;
                }
            }
            return true;
        }

        private static int Paeth(int a, int b, int c)
        {
            int p = a + b - c;
            int pa = Math.Abs(p - a);
            int pb = Math.Abs(p - b);
            int pc = Math.Abs(p - c);
            return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        /// <summary>
        /// rect and pivot are ignored here, unlike Unity, where they pick the part of the texture
        /// shown and the sprite's origin.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture };
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture value) => mTextures[name] = value;

        public Texture GetTexture(string name) => mTextures.TryGetValue(name, out Texture t) ? t : null;
    }

    public class SpriteRenderer : Component
    {
        private Material mOwnMaterial;

        public Material material
        {
            get { return mOwnMaterial ?? (mOwnMaterial = new Material()); }
        }
    }
}
