// Stand-in for the Unity engine: textures; Texture2D holds RGB pixels and has a small PNG encoder of its own.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
		ARGB32 = 5,
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		static readonly uint[] crcTable = MakeCrcTable();
		byte[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false) { }

		/// <summary>
		/// Format and mipmap are ignored here, while Unity uses them for pixel layout and mip
		/// levels.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		byte[] Pixels => pixels ?? (pixels = new byte[Math.Max(0, width * height * 3)]);

		// Reads the blank (black) screen: the destination area, clipped to the texture, becomes black.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			int x0 = Math.Max(0, destX), y0 = Math.Max(0, destY);
			int x1 = Math.Min(width, destX + (int)source.width), y1 = Math.Min(height, destY + (int)source.height);
			for (int y = y0; y < y1 && x1 > x0; y++)
				Array.Clear(Pixels, (y * width + x0) * 3, (x1 - x0) * 3);
		}

		/// <summary>
		/// This does nothing here, unlike Unity, which uploads changed pixels to the GPU.
		/// </summary>
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			// Colour type 2 is 8-bit RGB with no alpha whatever the format, where Unity keeps
			// alpha for ARGB32.
			header[9] = 2;
			WriteChunk(png, "IHDR", header);
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Optimal, true))
			{
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					z.Write(Pixels, y * width * 3, width * 3);
				}
			}
			WriteChunk(png, "IDAT", data.ToArray());
			WriteChunk(png, "IEND", Array.Empty<byte>());
			return png.ToArray();
		}

		internal static Texture2D FromFile(string path, string name)
		{
			var head = new byte[24];
			using (FileStream f = File.OpenRead(path))
				if (f.Read(head, 0, 24) < 24 || head[1] != 'P' || head[2] != 'N' || head[3] != 'G')
					Array.Clear(head);
			return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(20))) { name = name };
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			var buf = new byte[data.Length + 12];
			BinaryPrimitives.WriteInt32BigEndian(buf, data.Length);
			for (int i = 0; i < 4; i++)
				buf[4 + i] = (byte)type[i];
			data.CopyTo(buf, 8);
			uint crc = 0xFFFFFFFFu;
			for (int i = 4; i < data.Length + 8; i++)
				crc = crcTable[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
			BinaryPrimitives.WriteUInt32BigEndian(buf.AsSpan(data.Length + 8), crc ^ 0xFFFFFFFFu);
			s.Write(buf);
		}

		static uint[] MakeCrcTable()
		{
			var table = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				table[n] = c;
			}
			return table;
		}
	}
}
