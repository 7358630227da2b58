using System;
using System.Collections.Generic;
using System.IO;

namespace Mathematics
{
	/// <summary>
	/// Writes the symbol list, then the frequency table, then the engine output, so decoding can
	/// rebuild the same code from the frequencies alone.
	/// </summary>
	public class HuffmanCompressor<T>
	{
		public delegate byte[] PackSymbols(T[] data);

		public delegate T[] UnpackSymbols(byte[] compressed, ref int offset);

		private ListCompressor<T> m_engine;

		public HuffmanCompressor()
		{
		}

		public byte[] GetCompressedData(IList<T> symbolStream, PackSymbols packer)
		{
			// An empty or null input gives an empty buffer. GetUncompressedData treats a
			// zero-length buffer as an empty sequence.
			if (symbolStream == null || symbolStream.Count == 0)
			{
				return new byte[0];
			}
			Dictionary<T, int> dictionary = CountFrequency(symbolStream);
			T[] symbolList = GetSymbolList(dictionary);
			byte[] array = packer(symbolList);
			// Frequencies are written in the order of symbolList, which lets the reader pair them
			// up by index.
			byte[] array2 = PackFrequency(dictionary, symbolList);
			m_engine = new ListCompressor<T>(dictionary);
			byte[] compressedData = m_engine.GetCompressedData(symbolStream);
			int num = array.Length + array2.Length + compressedData.Length;
			byte[] array3 = new byte[num];
			array.CopyTo(array3, 0);
			array2.CopyTo(array3, array.Length);
			compressedData.CopyTo(array3, array.Length + array2.Length);
			return array3;
		}

		public T[] GetUncompressedData(byte[] compressedData, ref int offset, UnpackSymbols unpacker)
		{
			if (compressedData.Length == 0)
			{
				return new T[0];
			}
			T[] array = unpacker(compressedData, ref offset);
			int[] array2 = UnpackFrequency(compressedData, ref offset);
			int num = array.Length;
			Dictionary<T, int> dictionary = new Dictionary<T, int>(num);
			for (int i = 0; i < num; i++)
			{
				// Assumes the unpacker returns the symbols in the same order and number as the
				// frequency table.
				dictionary[array[i]] = array2[i];
			}
			m_engine = new ListCompressor<T>(dictionary);
			return m_engine.GetUncompressedData(compressedData, ref offset);
		}

		public void Compress(IList<T> symbolStream)
		{
			Dictionary<T, int> dictionary = CountFrequency(symbolStream);
			m_engine = new ListCompressor<T>(dictionary);
		}

		private static T[] GetSymbolList(Dictionary<T, int> frequency)
		{
			int count = frequency.Count;
			T[] array = new T[count];
			int num = 0;
			foreach (T key in frequency.Keys)
			{
				array[num++] = key;
			}
			return array;
		}

		private static Dictionary<T, int> CountFrequency(IList<T> symbolList)
		{
			Dictionary<T, int> dictionary = new Dictionary<T, int>();
			foreach (T symbol in symbolList)
			{
				if (dictionary.ContainsKey(symbol))
				{
					dictionary[symbol] = dictionary[symbol] + 1;
				}
				else
				{
					dictionary.Add(symbol, 1);
				}
			}
			return dictionary;
		}

		private static byte[] PackFrequency(Dictionary<T, int> frequency, T[] symbols)
		{
			int count = frequency.Count;
			byte[] array = new byte[4 + count * 4];
			MemoryStream output = new MemoryStream(array);
			BinaryWriter binaryWriter = new BinaryWriter(output);
			binaryWriter.Write(count);
			T[] array2 = symbols;
			foreach (T key in array2)
			{
				int value = frequency[key];
				binaryWriter.Write(value);
			}
			binaryWriter.Close();
			return array;
		}

		private static int[] UnpackFrequency(byte[] compressedData, ref int offset)
		{
			MemoryStream input = new MemoryStream(compressedData, offset, compressedData.Length - offset);
			BinaryReader binaryReader = new BinaryReader(input);
			int num = binaryReader.ReadInt32();
			long remaining = binaryReader.BaseStream.Length - binaryReader.BaseStream.Position;
			if (num < 0 || (long)num * 4 > remaining)
			{
				binaryReader.Close();
				throw new Exception("corrupted compressed Huffman data");
			}
			int[] array = new int[num];
			for (int i = 0; i < num; i++)
			{
				array[i] = binaryReader.ReadInt32();
			}
			binaryReader.Close();
			// Advances past the count and the frequencies so that the engine reads from the next
			// byte.
			offset += 4 + 4 * num;
			return array;
		}
	}
}
