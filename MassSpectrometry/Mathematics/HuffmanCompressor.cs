/*
 * Compresses a symbol sequence together with the data needed to decode it, delegating the encoding
 * to ListCompressor. The output holds the caller-packed symbol list, then each symbol's count in
 * the same order, then the engine's output. Decoding reads the symbols and counts, rebuilds the
 * count table and lets a new engine read from the given offset.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Mathematics
{
	public class HuffmanCompressor<T>
	{
		public delegate byte[] PackSymbols(T[] data);

		public delegate T[] UnpackSymbols(byte[] compressed, ref int offset);

		/// <summary>
		/// Built from the counts on every compress or decompress call, so it reflects the last call
		/// made.
		/// </summary>
		private ListCompressor<T> m_engine;

		public HuffmanCompressor()
		{
		}

		public byte[] GetCompressedData(IList<T> symbolStream, PackSymbols packer)
		{
			// A null input gives an empty buffer, which GetUncompressedData treats as an empty
			// sequence. An empty input is written in full, so it can stand inside a larger buffer.
			if (symbolStream == null)
			{
				return new byte[0];
			}
			// The symbol list and the packed counts both follow the dictionary's key order, so
			// position i of one matches position i of the other.
			Dictionary<T, int> frequency = CountFrequency(symbolStream);
			T[] symbolList = GetSymbolList(frequency);
			byte[] packedSymbols = packer(symbolList);
			byte[] packedFrequencies = PackFrequency(frequency, symbolList);
			m_engine = new ListCompressor<T>(frequency);
			byte[] compressedData = m_engine.GetCompressedData(symbolStream);
			byte[] output = new byte[packedSymbols.Length + packedFrequencies.Length + compressedData.Length];
			packedSymbols.CopyTo(output, 0);
			packedFrequencies.CopyTo(output, packedSymbols.Length);
			compressedData.CopyTo(output, packedSymbols.Length + packedFrequencies.Length);
			return output;
		}

		public T[] GetUncompressedData(byte[] compressedData, ref int offset, UnpackSymbols unpacker)
		{
			if (compressedData.Length == 0)
			{
				return new T[0];
			}
			// The unpacker must advance offset past the symbols, since the counts are read from
			// there.
			T[] symbols = unpacker(compressedData, ref offset);
			int[] frequencies = UnpackFrequency(compressedData, ref offset);
			int symbolCount = symbols.Length;
			Dictionary<T, int> frequency = new Dictionary<T, int>(symbolCount);
			for (int i = 0; i < symbolCount; i++)
			{
				// Gives ListCompressor the same symbol counts that were used when compressing.
				frequency[symbols[i]] = frequencies[i];
			}
			m_engine = new ListCompressor<T>(frequency);
			return m_engine.GetUncompressedData(compressedData, ref offset);
		}

		/// <summary>
		/// Only builds the engine from the stream's counts; it produces no output.
		/// </summary>
		public void Compress(IList<T> symbolStream)
		{
			m_engine = new ListCompressor<T>(CountFrequency(symbolStream));
		}

		private static T[] GetSymbolList(Dictionary<T, int> frequency)
		{
			T[] symbols = new T[frequency.Count];
			int index = 0;
			foreach (T key in frequency.Keys)
			{
				symbols[index++] = key;
			}
			return symbols;
		}

		private static Dictionary<T, int> CountFrequency(IList<T> symbolList)
		{
			Dictionary<T, int> frequency = new Dictionary<T, int>();
			foreach (T symbol in symbolList)
			{
				if (frequency.ContainsKey(symbol))
				{
					frequency[symbol] = frequency[symbol] + 1;
				}
				else
				{
					frequency.Add(symbol, 1);
				}
			}
			return frequency;
		}

		/// <summary>
		/// Writes an int count followed by one int per symbol in symbols order, 4 + 4 × count bytes
		/// in total.
		/// </summary>
		private static byte[] PackFrequency(Dictionary<T, int> frequency, T[] symbols)
		{
			int count = frequency.Count;
			byte[] packed = new byte[4 + count * 4];
			BinaryWriter binaryWriter = new BinaryWriter(new MemoryStream(packed));
			binaryWriter.Write(count);
			foreach (T key in symbols)
			{
				binaryWriter.Write(frequency[key]);
			}
			binaryWriter.Close();
			return packed;
		}

		/// <summary>
		/// Rejects a negative count or one that would need more bytes than remain, then advances
		/// offset by the 4-byte count plus 4 bytes per value.
		/// </summary>
		private static int[] UnpackFrequency(byte[] compressedData, ref int offset)
		{
			BinaryReader binaryReader = new BinaryReader(new MemoryStream(compressedData, offset, compressedData.Length - offset));
			int count = binaryReader.ReadInt32();
			long remaining = binaryReader.BaseStream.Length - binaryReader.BaseStream.Position;
			if (count < 0 || (long)count * 4 > remaining)
			{
				binaryReader.Close();
				throw new Exception("corrupted compressed Huffman data");
			}
			int[] frequencies = new int[count];
			for (int i = 0; i < count; i++)
			{
				frequencies[i] = binaryReader.ReadInt32();
			}
			binaryReader.Close();
			offset += 4 + 4 * count;
			return frequencies;
		}
	}
}
