// Stand-in for the lzip native compression plug-in (class lzip): the in-memory gzip calls GameSerialize and
// LorePersistence use, handed on to System.IO.Compression.GZipStream / DeflateStream.
#pragma warning disable CS8981 // the plug-in class is named lzip
using System;
using System.IO;
using System.IO.Compression;

public static class lzip
{
	private const int HeaderSize = 10;   // GZipStream writes a plain 10-byte header (no name, no extra field)
	private const int FooterSize = 8;    // CRC32 + uncompressed size (ISIZE)

	/// <summary>Compresses source into outBuffer as gzip (header/footer as asked). Returns the number of bytes
	/// written, or -1 when outBuffer is too small.</summary>
	public static int gzip(byte[] source, byte[] outBuffer, int level, bool addHeader, bool addFooter)
	{
		byte[] full;
		using (MemoryStream ms = new MemoryStream())
		{
			CompressionLevel cl = level <= 0 ? CompressionLevel.NoCompression : (level < 6 ? CompressionLevel.Fastest : CompressionLevel.Optimal);
			using (GZipStream gz = new GZipStream(ms, cl, true))
			{
				gz.Write(source, 0, source.Length);
			}
			full = ms.ToArray();
		}
		int start = addHeader ? 0 : HeaderSize;
		int length = full.Length - start - (addFooter ? 0 : FooterSize);
		if (length > outBuffer.Length)
		{
			return -1;
		}
		Buffer.BlockCopy(full, start, outBuffer, 0, length);
		return length;
	}

	/// <summary>The uncompressed size a gzip buffer records in its last 4 bytes (ISIZE); -1 when too short.</summary>
	public static int gzipUncompressedSize(byte[] source)
	{
		if (source == null || source.Length < HeaderSize + FooterSize)
		{
			return -1;
		}
		return BitConverter.ToInt32(source, source.Length - 4);
	}

	/// <summary>Decompresses gzip data into outBuffer. Returns the number of bytes written, or a negative error:
	/// -1 bad data, -2 outBuffer too small.</summary>
	public static int unGzip(byte[] source, byte[] outBuffer, bool hasHeader, bool hasFooter)
	{
		try
		{
			using (MemoryStream input = hasHeader && hasFooter
				? new MemoryStream(source)
				: new MemoryStream(source, hasHeader ? HeaderSize : 0, source.Length - (hasHeader ? HeaderSize : 0)))
			using (Stream z = hasHeader && hasFooter ? new GZipStream(input, CompressionMode.Decompress) : new DeflateStream(input, CompressionMode.Decompress))
			using (MemoryStream output = new MemoryStream())
			{
				z.CopyTo(output);
				if (output.Length > outBuffer.Length)
				{
					return -2;
				}
				byte[] data = output.ToArray();
				Buffer.BlockCopy(data, 0, outBuffer, 0, data.Length);
				return data.Length;
			}
		}
		catch (InvalidDataException)
		{
			return -1;
		}
	}
}
