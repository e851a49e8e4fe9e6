// Stand-in for UnityEngine's textures (Texture, Texture2D, RenderTexture, Sprite) and ImageConversion: each texture
// keeps its size and a pixel buffer in memory (blank until written); EncodeToPNG writes a real PNG of that buffer and
// LoadImage reads back 8-bit RGB/RGBA PNGs (other PNGs and JPEGs: size only, blank pixels). Nothing is drawn.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5
	}

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1
	}

	public class Texture : Object
	{
		[SerializeField] internal int m_Width;
		[SerializeField] internal int m_Height;
		// pixels bottom row first, as Unity stores them
		[SerializeField] internal Color32[] m_Pixels = new Color32[0];

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
		public TextureWrapMode wrapMode;

		internal void Resize(int w, int h)
		{
			m_Width = Math.Max(0, w);
			m_Height = Math.Max(0, h);
			m_Pixels = new Color32[m_Width * m_Height];
		}
	}

	public class Texture2D : Texture
	{
		public TextureFormat format { get; private set; }

		/// <summary>
		/// The mip chain and linear flags are ignored in this stub, so only the size and format are
		/// kept, while Unity builds mip levels when asked.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
		{
			format = textureFormat;
			Resize(width, height);
		}

		// Copies the given rectangle of the active RenderTexture (or the blank screen) to (destX, destY).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture src = RenderTexture.active;
			int sx0 = (int)source.x, sy0 = (int)source.y;
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					int dx = destX + x, dy = destY + y;
					// Pixels that fall outside this texture are skipped without a message, while
					// Unity logs an error when the read rectangle goes out of bounds.
					if (dx < 0 || dy < 0 || dx >= m_Width || dy >= m_Height) continue;
					int sx = sx0 + x, sy = sy0 + y;
					Color32 c = new Color32(0, 0, 0, 255);
					if (src != null && sx >= 0 && sy >= 0 && sx < src.m_Width && sy < src.m_Height) c = src.m_Pixels[sy * src.m_Width + sx];
					m_Pixels[dy * m_Width + dx] = c;
				}
			}
		}

		// the pixels are already in memory; there is no GPU copy to update
		public void Apply() { }

		internal void SetFormat(TextureFormat f) { format = f; }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public int depth;

		public RenderTexture(int width, int height, int depth)
		{
			this.depth = depth;
			Resize(width, height);
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		/// <summary>
		/// The pivot is dropped in this stub, while a Unity sprite keeps it and uses it when
		/// placing the sprite.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}

	public static class ImageConversion
	{
		static readonly byte[] s_Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
		static uint[] s_CrcTable;

		public static byte[] EncodeToPNG(this Texture2D tex)
		{
			bool alpha = tex.format != TextureFormat.RGB24;
			int bpp = alpha ? 4 : 3;
			int w = tex.m_Width, h = tex.m_Height;
			byte[] raw = new byte[(w * bpp + 1) * h];
			int o = 0;
			for (int y = h - 1; y >= 0; y--)
			{
				raw[o++] = 0;
				for (int x = 0; x < w; x++)
				{
					Color32 c = tex.m_Pixels[y * w + x];
					raw[o++] = c.r; raw[o++] = c.g; raw[o++] = c.b;
					if (alpha) raw[o++] = c.a;
				}
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
			MemoryStream png = new MemoryStream();
			png.Write(s_Signature, 0, 8);
			byte[] ihdr = new byte[13];
			PutBE(ihdr, 0, (uint)w); PutBE(ihdr, 4, (uint)h);
			ihdr[8] = 8; ihdr[9] = (byte)(alpha ? 6 : 2);
			WriteChunk(png, "IHDR", ihdr);
			WriteChunk(png, "IDAT", z.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		// Reads PNG (8-bit RGB/RGBA, not interlaced: pixels; others: size) or JPEG (size); resizes the texture.
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			if (data == null) return false;
			if (data.Length > 8 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') return LoadPng(tex, data);
			if (data.Length > 4 && data[0] == 0xFF && data[1] == 0xD8) return LoadJpegSize(tex, data);
			return false;
		}

		static bool LoadPng(Texture2D tex, byte[] data)
		{
			int w = 0, h = 0, depth = 0, type = 0, interlace = 0;
			MemoryStream idat = new MemoryStream();
			int p = 8;
			while (p + 8 <= data.Length)
			{
				int len = (int)GetBE(data, p);
				string name = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
				int d = p + 8;
				if (d + len > data.Length) return false;
				if (name == "IHDR")
				{
					w = (int)GetBE(data, d); h = (int)GetBE(data, d + 4);
					depth = data[d + 8]; type = data[d + 9]; interlace = data[d + 12];
				}
				else if (name == "IDAT") idat.Write(data, d, len);
				else if (name == "IEND") break;
				p = d + len + 4;
			}
			if (w <= 0 || h <= 0) return false;
			tex.Resize(w, h);
			if (depth != 8 || (type != 2 && type != 6) || interlace != 0) return true;
			int bpp = type == 6 ? 4 : 3;
			int stride = w * bpp;
			byte[] raw;
			idat.Position = 0;
			using (ZLibStream zs = new ZLibStream(idat, CompressionMode.Decompress))
			using (MemoryStream outS = new MemoryStream())
			{
				zs.CopyTo(outS);
				raw = outS.ToArray();
			}
			if (raw.Length < (stride + 1) * h) return true;
			byte[] prev = new byte[stride];
			byte[] cur = new byte[stride];
			for (int y = 0; y < h; y++)
			{
				int rowStart = y * (stride + 1);
				int filter = raw[rowStart];
				for (int i = 0; i < stride; i++)
				{
					int a = i >= bpp ? cur[i - bpp] : 0;
					int b = prev[i];
					int c = i >= bpp ? prev[i - bpp] : 0;
					int x = raw[rowStart + 1 + i];
					switch (filter)
					{
						case 1: x += a; break;
						case 2: x += b; break;
						case 3: x += (a + b) / 2; break;
						case 4: x += Paeth(a, b, c); break;
					}
					cur[i] = (byte)x;
				}
				int ty = h - 1 - y;
				for (int xx = 0; xx < w; xx++)
				{
					int q = xx * bpp;
					tex.m_Pixels[ty * w + xx] = new Color32(cur[q], cur[q + 1], cur[q + 2], bpp == 4 ? cur[q + 3] : (byte)255);
				}
				byte[] t = prev; prev = cur; cur = t;
			}
			tex.SetFormat(bpp == 4 ? TextureFormat.RGBA32 : TextureFormat.RGB24);
			return true;
		}

		static bool LoadJpegSize(Texture2D tex, byte[] data)
		{
			int p = 2;
			while (p + 9 < data.Length)
			{
				if (data[p] != 0xFF) { p++; continue; }
				int marker = data[p + 1];
				int len = (data[p + 2] << 8) | data[p + 3];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					int h = (data[p + 5] << 8) | data[p + 6];
					int w = (data[p + 7] << 8) | data[p + 8];
					tex.Resize(w, h);
					return true;
				}
				p += 2 + len;
			}
			return false;
		}

		static int Paeth(int a, int b, int c)
		{
			int p = a + b - c;
			int pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
			if (pa <= pb && pa <= pc) return a;
			return pb <= pc ? b : c;
		}

		static void WriteChunk(Stream s, string name, byte[] body)
		{
			byte[] head = new byte[8];
			PutBE(head, 0, (uint)body.Length);
			System.Text.Encoding.ASCII.GetBytes(name, 0, 4, head, 4);
			s.Write(head, 0, 8);
			s.Write(body, 0, body.Length);
			uint crc = Crc(0xFFFFFFFFu, head, 4, 4);
			crc = Crc(crc, body, 0, body.Length) ^ 0xFFFFFFFFu;
			byte[] tail = new byte[4];
			PutBE(tail, 0, crc);
			s.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte[] buf, int off, int len)
		{
			if (s_CrcTable == null)
			{
				uint[] t = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					t[n] = c;
				}
				s_CrcTable = t;
			}
			for (int i = off; i < off + len; i++) crc = s_CrcTable[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
			return crc;
		}

		static void PutBE(byte[] b, int o, uint v)
		{
			b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v;
		}

		static uint GetBE(byte[] b, int o)
		{
			return ((uint)b[o] << 24) | ((uint)b[o + 1] << 16) | ((uint)b[o + 2] << 8) | b[o + 3];
		}
	}
}
