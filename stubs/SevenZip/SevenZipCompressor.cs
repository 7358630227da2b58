// Stand-in for the SevenZipSharp compressor (native 7z.dll), which cannot be had here.
// Writes a real 7z archive: one LZMA-packed stream (SharpCompress's LZMA encoder) holding every
// non-empty entry, and the 7z header that lists the entries with their sizes and CRCs.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SharpCompress.Compressors.LZMA;
using SharpCompress.Crypto;

namespace SevenZip
{
  public enum CompressionLevel { Fast }

  public enum OutArchiveFormat { SevenZip }

  public class SevenZipCompressor
  {
    public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.Fast;
    public OutArchiveFormat ArchiveFormat { get; set; } = OutArchiveFormat.SevenZip;

    public void CompressStreamDictionary(IDictionary<string, Stream> streamDictionary, string archiveName)
    {
      using (var file = File.Create(archiveName)) CompressStreamDictionary(streamDictionary, file);
    }

    /// <summary>Each stream is read from its current position to its end.</summary>
    public void CompressStreamDictionary(IDictionary<string, Stream> streamDictionary, Stream archiveStream)
    {
      var names = streamDictionary.Keys.ToList();
      var sizes = new List<long>();
      var crcs = new List<uint>();
      var packed = new MemoryStream();
      byte[] coderProperties = null;
      using (var lzma = new LzmaStream(new LzmaEncoderProperties(false, 1 << 20), false, packed))
      {
        coderProperties = lzma.Properties;
        foreach (var name in names)
        {
          var data = new MemoryStream();
          streamDictionary[name].CopyTo(data);
          var bytes = data.ToArray();
          sizes.Add(bytes.Length);
          crcs.Add(Crc32Stream.Compute(bytes));
          lzma.Write(bytes, 0, bytes.Length);
        }
      }
      var packedBytes = packed.ToArray();
      var header = Header(names, sizes, crcs, packedBytes.Length, coderProperties);

      var start = new MemoryStream();
      var w = new BinaryWriter(start);
      w.Write(new byte[] { (byte)'7', (byte)'z', 0xBC, 0xAF, 0x27, 0x1C, 0, 4 });
      var startHeader = new MemoryStream();
      var sw = new BinaryWriter(startHeader);
      sw.Write((ulong)packedBytes.Length);     // next header offset, after the packed stream
      sw.Write((ulong)header.Length);
      sw.Write(Crc32Stream.Compute(header));
      var startBytes = startHeader.ToArray();
      w.Write(Crc32Stream.Compute(startBytes));
      w.Write(startBytes);

      archiveStream.Write(start.ToArray(), 0, (int)start.Length);
      archiveStream.Write(packedBytes, 0, packedBytes.Length);
      archiveStream.Write(header, 0, header.Length);
      archiveStream.Flush();
    }

    static byte[] Header(List<string> names, List<long> sizes, List<uint> crcs, long packedSize, byte[] coderProperties)
    {
      var h = new MemoryStream();
      var full = Enumerable.Range(0, names.Count).Where(i => sizes[i] > 0).ToList();
      h.WriteByte(0x01);                         // Header
      if (full.Count > 0)
      {
        h.WriteByte(0x04);                       // MainStreamsInfo
        h.WriteByte(0x06);                       // PackInfo: position 0, one pack stream
        Number(h, 0); Number(h, 1);
        h.WriteByte(0x09); Number(h, (ulong)packedSize);
        h.WriteByte(0x00);
        h.WriteByte(0x07);                       // UnpackInfo: one folder with the LZMA coder
        h.WriteByte(0x0B); Number(h, 1); h.WriteByte(0);
        Number(h, 1);
        h.WriteByte(0x23); h.WriteByte(0x03); h.WriteByte(0x01); h.WriteByte(0x01);
        Number(h, (ulong)coderProperties.Length); h.Write(coderProperties, 0, coderProperties.Length);
        h.WriteByte(0x0C); Number(h, (ulong)full.Sum(i => sizes[i]));
        h.WriteByte(0x00);
        h.WriteByte(0x08);                       // SubStreamsInfo: one substream per non-empty entry
        h.WriteByte(0x0D); Number(h, (ulong)full.Count);
        h.WriteByte(0x09);
        foreach (var i in full.Take(full.Count - 1)) Number(h, (ulong)sizes[i]);
        h.WriteByte(0x0A); h.WriteByte(1);
        foreach (var i in full) h.Write(System.BitConverter.GetBytes(crcs[i]), 0, 4);
        h.WriteByte(0x00);
        h.WriteByte(0x00);
      }
      h.WriteByte(0x05);                         // FilesInfo
      Number(h, (ulong)names.Count);
      if (full.Count < names.Count)
      {
        var empty = Enumerable.Range(0, names.Count).Select(i => sizes[i] == 0).ToList();
        Property(h, 0x0E, Bits(empty));          // EmptyStream
        Property(h, 0x0F, Bits(empty.Where(e => e).Select(e => true).ToList())); // EmptyFile: all are files
      }
      var nameBytes = new MemoryStream();
      nameBytes.WriteByte(0);                    // not external
      foreach (var name in names)
      {
        var b = Encoding.Unicode.GetBytes(name + "\0");
        nameBytes.Write(b, 0, b.Length);
      }
      Property(h, 0x11, nameBytes.ToArray());
      h.WriteByte(0x00);
      h.WriteByte(0x00);
      return h.ToArray();
    }

    static void Property(Stream h, byte id, byte[] data)
    {
      h.WriteByte(id);
      Number(h, (ulong)data.Length);
      h.Write(data, 0, data.Length);
    }

    static byte[] Bits(List<bool> bits)
    {
      var bytes = new byte[(bits.Count + 7) / 8];
      for (int i = 0; i < bits.Count; i++)
        if (bits[i]) bytes[i / 8] |= (byte)(0x80 >> (i % 8));
      return bytes;
    }

    /// <summary>7z's variable-length number: leading 1-bits of the first byte count the bytes
    /// that follow (little-endian); the rest of the first byte holds the highest bits.</summary>
    static void Number(Stream h, ulong value)
    {
      int n = 0;
      while (n < 8 && value >= 1UL << (7 * (n + 1))) n++;
      var first = (byte)((0xFF00 >> n) & 0xFF);
      if (n < 8) first |= (byte)(value >> (8 * n));
      h.WriteByte(first);
      for (int i = 0; i < n; i++) h.WriteByte((byte)(value >> (8 * i)));
    }
  }
}
