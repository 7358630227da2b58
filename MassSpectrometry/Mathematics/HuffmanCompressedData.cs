/*
 * Builds a Huffman code from symbol counts, encodes a symbol sequence into a bit-packed byte
 * array, and decodes it again. Counting sorts the distinct symbols by ascending frequency, and
 * that order becomes the symbol index used everywhere. ConstructHuffmanTree links leaves to
 * parents, CreateCode walks each leaf up to the root to form its bits, and HuffmanCodeStorage
 * keeps the bits and lengths by that index. Compress and Encode write codes most-significant-bit
 * first into zeroed bytes. On decode, a Trie built from the same code and symbol order consumes
 * bits one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;

// The class is a partial application of the
// lossless compression algorithm brought up by Huffman. It compresses
// a sequence of symbols to a bit-encoded sequence using minimum bits
// needed


namespace Mathematics
{
	/// <summary>
	/// Holds one compressed sequence together with the code and symbol order needed to decode it.
	/// The serialized form is the packed code, then the caller-packed symbols, then the bit data
	/// and a trailing signature.
	/// </summary>
	public class HuffmanCompressedData<T>
	{
		/// <summary>
		/// Tree entry for one leaf or inner node. Leaves use indices 0..n-1 and merged nodes
		/// n..2n-3; the root has no entry.
		/// </summary>
		private struct HuffmonTreeNode
		{
			/// <summary>
			/// Index of the merged node this node was joined into; a value of 2n-2 or more means
			/// the parent is the root.
			/// </summary>
			public int ParentNodeIndex;

			/// <summary>
			/// True when this node is the 1 branch of its parent, so it adds a 1 bit at its depth
			/// in the code.
			/// </summary>
			public bool IsOneBranch;
		}

		/// <summary>
		/// Stores each symbol's code bits and length by symbol index, keeping codes in ushort, uint
		/// or ulong lists by length to save space.
		/// </summary>
		private class HuffmanCodeStorage
		{
			private List<ulong> m_longCode;

			private List<uint> m_mediumCode;

			private List<ushort> m_shortCode = new List<ushort>();

			/// <summary>
			/// Code length in bits for each symbol index, up to 64.
			/// </summary>
			private byte[] m_codeLengths;

			private int m_codeCount;

			private int m_longCodeCount = -1;

			/// <summary>
			/// Index boundary where short codes start; GetCode subtracts it to index m_shortCode.
			/// </summary>
			private int m_longAndMediumCodeCount;

			public HuffmanCodeStorage(int vocabularySize)
			{
				m_codeLengths = new byte[vocabularySize];
			}

			public HuffmanCodeStorage()
			{
			}

			/// <summary>
			/// Codes must be added in symbol-index order, because the position in m_codeLengths and
			/// in the chosen list comes from the call order.
			/// </summary>
			public void Add(ulong code, byte length)
			{
				m_codeLengths[m_codeCount] = length;
				m_codeCount++;
				if (length > 32)
				{
					if (m_longCode == null)
					{
						m_longCode = new List<ulong>();
					}
					m_longCode.Add(code);
				}
				else if (length > 16)
				{
					if (m_mediumCode == null)
					{
						m_mediumCode = new List<uint>();
					}
					m_mediumCode.Add((uint)code);
				}
				else
				{
					m_shortCode.Add((ushort)code);
				}
				// When the last expected code arrives, Wrapup fixes the list counts that GetCode
				// depends on, so GetCode must not be used before then.
				if (m_codeCount == m_codeLengths.Length)
				{
					Wrapup();
				}
			}

			/// <summary>
			/// Layout: int length count, one byte per length, then for long, medium and short codes
			/// in turn an int count followed by 8-, 4- or 2-byte values.
			/// </summary>
			public byte[] Pack()
			{
				int longCount = ((m_longCode == null) ? 0 : m_longCode.Count);
				int mediumCount = ((m_mediumCode == null) ? 0 : m_mediumCode.Count);
				int shortCount = ((m_shortCode == null) ? 0 : m_shortCode.Count);
				byte[] packed = new byte[4 + m_codeLengths.Length + (4 + longCount * 8) + (4 + mediumCount * 4) + (4 + shortCount * 2)];
				BinaryWriter binaryWriter = new BinaryWriter(new MemoryStream(packed));
				binaryWriter.Write(m_codeLengths.Length);
				for (int i = 0; i < m_codeLengths.Length; i++)
				{
					binaryWriter.Write(m_codeLengths[i]);
				}
				binaryWriter.Write(longCount);
				if (longCount > 0)
				{
					foreach (ulong code in m_longCode)
					{
						binaryWriter.Write(code);
					}
				}
				binaryWriter.Write(mediumCount);
				if (mediumCount > 0)
				{
					foreach (uint code in m_mediumCode)
					{
						binaryWriter.Write(code);
					}
				}
				binaryWriter.Write(shortCount);
				if (shortCount > 0)
				{
					foreach (ushort code in m_shortCode)
					{
						binaryWriter.Write(code);
					}
				}
				binaryWriter.Close();
				return packed;
			}

			/// <summary>
			/// Reads the layout written by Pack from the start of data and returns the number of
			/// bytes consumed, which the caller uses as the offset of the next section. Each count
			/// is checked against the bytes left before reading.
			/// </summary>
			public int Unpack(byte[] data)
			{
				BinaryReader binaryReader = new BinaryReader(new MemoryStream(data));
				m_codeCount = ReadCount(binaryReader, 1);
				m_codeLengths = binaryReader.ReadBytes(m_codeCount);
				m_longCodeCount = ReadCount(binaryReader, 8);
				m_longCode = new List<ulong>(m_longCodeCount);
				for (int i = 0; i < m_longCodeCount; i++)
				{
					m_longCode.Add(binaryReader.ReadUInt64());
				}
				int mediumCount = ReadCount(binaryReader, 4);
				m_longAndMediumCodeCount = mediumCount + m_longCodeCount;
				m_mediumCode = new List<uint>(mediumCount);
				for (int j = 0; j < mediumCount; j++)
				{
					m_mediumCode.Add(binaryReader.ReadUInt32());
				}
				int shortCount = ReadCount(binaryReader, 2);
				m_shortCode = new List<ushort>(shortCount);
				for (int k = 0; k < shortCount; k++)
				{
					m_shortCode.Add(binaryReader.ReadUInt16());
				}
				int bytesRead = (int)binaryReader.BaseStream.Position;
				binaryReader.Close();
				return bytesRead;
			}

			/// <summary>
			/// Picks the list by index range, so it requires symbols 0..m_longCodeCount-1 to hold
			/// the codes over 32 bits and the next ones the 17–32-bit codes. For example, with 1
			/// long and 2 medium codes, index 2 reads m_mediumCode[1] and index 3 reads
			/// m_shortCode[0].
			/// </summary>
			public ulong GetCode(int symbolIndex, out byte length)
			{
				length = m_codeLengths[symbolIndex];
				if (symbolIndex >= m_longAndMediumCodeCount)
				{
					return m_shortCode[symbolIndex - m_longAndMediumCodeCount];
				}
				if (symbolIndex >= m_longCodeCount)
				{
					return m_mediumCode[symbolIndex - m_longCodeCount];
				}
				return m_longCode[symbolIndex];
			}

			private void Wrapup()
			{
				m_longCodeCount = 0;
				if (m_longCode != null)
				{
					m_longCode.TrimExcess();
					m_longCodeCount = m_longCode.Count;
				}
				m_longAndMediumCodeCount = m_longCodeCount;
				if (m_mediumCode != null)
				{
					m_mediumCode.TrimExcess();
					m_longAndMediumCodeCount += m_mediumCode.Count;
				}
				m_shortCode.TrimExcess();
			}
		}

		/// <summary>
		/// Decoding tree whose leaves hold symbols and whose left and right links follow 0 and 1
		/// bits. It keeps the current position between calls, so a code may span bytes.
		/// </summary>
		private class Trie
		{
			private class Node
			{
				public Node m_pLeftChild;

				public Node m_pRightChild;

				public T m_symbol;

				public Node(T symbol)
				{
					m_symbol = symbol;
				}

				public Node()
				{
				}
			}

			private Node m_pRoot;

			private Node m_pCurrentNode;

			private T m_symbol;

			

			/// <summary>
			/// Insert runs in symbol-index order, so index j both fetches the code and names the
			/// symbol, matching the order used when encoding.
			/// </summary>
			public Trie(HuffmanCodeStorage code, T[] frequencySortedSymols)
			{
				m_pRoot = new Node();
				for (int symbolCount = frequencySortedSymols.Length, j = 0; j < symbolCount; j++)
				{
					byte length;
					ulong codeBits = code.GetCode(j, out length);
					Insert(frequencySortedSymols[j], codeBits, length);
				}
				m_pCurrentNode = m_pRoot;
			}

			/// <summary>
			/// Moves one edge down for a bit and returns true on reaching a leaf, then Symbol holds
			/// the decoded value and the position goes back to the root.
			/// </summary>
			public bool TravelDown(int bit)
			{
				Node node = ((bit == 0) ? m_pCurrentNode.m_pLeftChild : m_pCurrentNode.m_pRightChild);
				// Leaves are created without children and inner nodes get both children from the
				// full code set, so a missing left link marks a leaf.
				if (node.m_pLeftChild == null)
				{
					m_symbol = node.m_symbol;
					m_pCurrentNode = m_pRoot;
					return true;
				}
				m_pCurrentNode = node;
				return false;
			}

			public T Symbol => m_symbol;

			/// <summary>
			/// Walks bits from position iLength-1 down to 1, creating inner nodes as needed, so the
			/// code is read most significant bit first, the order Encode writes.
			/// </summary>
			private void Insert(T symbol, ulong iCode, int iLength)
			{
				if (iLength <= 0)
				{
					return;
				}
				Node node = m_pRoot;
				for (int bitPosition = iLength - 1; bitPosition > 0; bitPosition--)
				{
					if ((iCode >> bitPosition & 1UL) != 0)
					{
						if (node.m_pRightChild == null)
						{
							node.m_pRightChild = new Node();
						}
						node = node.m_pRightChild;
					}
					else
					{
						if (node.m_pLeftChild == null)
						{
							node.m_pLeftChild = new Node();
						}
						node = node.m_pLeftChild;
					}
				}
				// The lowest bit selects which child of the last inner node becomes the leaf for
				// the symbol.
				if ((iCode & 1UL) != 0)
				{
					node.m_pRightChild = new Node(symbol);
				}
				else
				{
					node.m_pLeftChild = new Node(symbol);
				}
			}
		}

		/// <summary>
		/// Serializes the frequency-sorted symbols; GetCompressedData places its output between the
		/// code and the bit data.
		/// </summary>
		public delegate byte[] PackSymbols(T[] data);

		/// <summary>
		/// Must read the symbols written by PackSymbols starting at offset and leave offset just
		/// past them, since the bit data is read from there.
		/// </summary>
		public delegate T[] UnpackSymbols(byte[] compressed, ref int offset);

		/// <summary>
		/// Never returns 0, so SortedList accepts equal frequencies as separate keys instead of
		/// throwing on duplicates.
		/// </summary>
		private class MultipleComparer : IComparer<int>
		{
			public int Compare(int i, int j)
			{
				if (i == j)
				{
					return -1;
				}
				if (i >= j)
				{
					return 1;
				}
				return -1;
			}
		}

		private const int Signature = 1234567;

		/// <summary>
		/// Mask[i] has the low i+1 bits set, so Mask[k-1] keeps the low k bits of a code.
		/// </summary>
		private static ulong[] Mask;

		private byte[] m_compressedData;

		/// <summary>
		/// Number of meaningful bits in the final byte, from 1 to 8; the rest is padding that
		/// decoding skips.
		/// </summary>
		private byte m_bitCountInLastByte;

		private int m_originalStreamLength;

		private T[] m_frequencySortedSymbols;

		private HuffmanCodeStorage m_HuffmanCode;



		/// <summary>
		/// Each entry is the next one shifted right by one, so Mask[62] has 63 low bits set and
		/// Mask[0] equals 1.
		/// </summary>
		static HuffmanCompressedData()
		{
			Mask = new ulong[64];
			Mask[63] = ulong.MaxValue;
			for (int i = 62; i >= 0; i--)
			{
				Mask[i] = Mask[i + 1] >> 1;
			}
		}

		/// <summary>
		/// Counts the stream, builds the code from those counts and compresses the stream in one
		/// step.
		/// </summary>
		public HuffmanCompressedData(IList<T> symbolStream)
		{
			m_originalStreamLength = symbolStream.Count;
			CreateCodeAndCompress(symbolStream);
		}

		/// <summary>
		/// The buffer starts with the packed code at offset 0, then the unpacker reads the symbols,
		/// and UnpackData reads the bit data that follows.
		/// </summary>
		public HuffmanCompressedData(byte[] compressedData, UnpackSymbols unpacker)
		{
			m_HuffmanCode = new HuffmanCodeStorage();
			int offset = m_HuffmanCode.Unpack(compressedData);
			m_frequencySortedSymbols = unpacker(compressedData, ref offset);
			UnpackData(compressedData, offset);
		}

		/// <summary>
		/// Reads the bit-count byte, the original length, the byte count and the bytes, then the
		/// signature. The stored length may be at most eight times the byte count because every
		/// code is at least one bit.
		/// </summary>
		protected void UnpackData(byte[] compressedData, int offset)
		{
			BinaryReader binaryReader = new BinaryReader(new MemoryStream(compressedData, offset, compressedData.Length - offset));
			m_bitCountInLastByte = binaryReader.ReadByte();
			m_originalStreamLength = binaryReader.ReadInt32();
			int count = ReadCount(binaryReader, 1);
			m_compressedData = binaryReader.ReadBytes(count);
			int storedSignature = binaryReader.ReadInt32();
			binaryReader.Close();
			if (storedSignature != Signature)
			{
				throw new Exception("corrupted compressed Huffman data");
			}
			if (m_originalStreamLength < 0 || m_originalStreamLength > (long)m_compressedData.Length * 8)
			{
				throw new Exception("corrupted compressed Huffman data");
			}
		}

		/// <summary>
		/// Reads an int count and rejects it if it is negative or if count elements of elementSize
		/// bytes would run past the end of the stream.
		/// </summary>
		private static int ReadCount(BinaryReader reader, int elementSize)
		{
			int count = reader.ReadInt32();
			long remaining = reader.BaseStream.Length - reader.BaseStream.Position;
			if (count < 0 || (long)count * elementSize > remaining)
			{
				throw new Exception("corrupted compressed Huffman data");
			}
			return count;
		}

		/// <summary>
		/// Builds only the code from given counts; CompressUsingFixedCode must run before the data
		/// can be written or decoded.
		/// </summary>
		protected HuffmanCompressedData(Dictionary<T, int> frequency)
		{
			int[] sortedFrequencies = SetUpFrequency(frequency);
			m_HuffmanCode = CreateCode(sortedFrequencies);
		}

		public byte[] GetCompressedData(PackSymbols packer)
		{
			byte[] code = m_HuffmanCode.Pack();
			byte[] symbols = packer(m_frequencySortedSymbols);
			return GetCompressedData(code, symbols);
		}

		/// <summary>
		/// The 9 bytes are the bit-count byte plus the two int lengths, and the extra 4 are the
		/// signature. A null code or symbols section is left out.
		/// </summary>
		protected byte[] GetCompressedData(byte[] code, byte[] symbols)
		{
			int totalLength = 9 + m_compressedData.Length + 4;
			if (code != null)
			{
				totalLength += code.Length;
			}
			if (symbols != null)
			{
				totalLength += symbols.Length;
			}
			byte[] output = new byte[totalLength];
			BinaryWriter binaryWriter = new BinaryWriter(new MemoryStream(output));
			if (code != null)
			{
				binaryWriter.Write(code);
			}
			if (symbols != null)
			{
				binaryWriter.Write(symbols);
			}
			binaryWriter.Write(m_bitCountInLastByte);
			binaryWriter.Write(m_originalStreamLength);
			binaryWriter.Write(m_compressedData.Length);
			binaryWriter.Write(m_compressedData);
			binaryWriter.Write(Signature);
			binaryWriter.Close();
			return output;
		}

		/// <summary>
		/// Decodes every full byte from its high bit down, then only m_bitCountInLastByte bits of
		/// the last byte so padding is not decoded.
		/// </summary>
		public T[] RetrieveOriginalData()
		{
			T[] originalData = new T[m_originalStreamLength];
			if (m_originalStreamLength == 0)
			{
				return originalData;
			}
			Trie trie = new Trie(m_HuffmanCode, m_frequencySortedSymbols);
			int lastByteIndex = m_compressedData.Length - 1;
			int symbolIndex = 0;
			int byteIndex;
			for (byteIndex = 0; byteIndex < lastByteIndex; byteIndex++)
			{
				byte currentByte = m_compressedData[byteIndex];
				for (int i = 0; i < 8; i++)
				{
					if (trie.TravelDown(currentByte >> 7 - i & 1))
					{
						originalData[symbolIndex++] = trie.Symbol;
					}
				}
			}
			byte lastByte = m_compressedData[lastByteIndex];
			for (int j = 0; j < m_bitCountInLastByte; j++)
			{
				if (trie.TravelDown(lastByte >> 7 - j & 1))
				{
					originalData[symbolIndex++] = trie.Symbol;
				}
			}
			return originalData;
		}

		/// <summary>
		/// CountFrequency sets m_frequencySortedSymbols, which CreateRank needs, so the calls must
		/// stay in this order.
		/// </summary>
		private void CreateCodeAndCompress(IList<T> data)
		{
			int[] sortedFrequencies;
			m_HuffmanCode = ConstructHuffmanTree(data, out sortedFrequencies);
			Dictionary<T, int> frequencyRank = CreateRank();
			long bitCount = CalculateBitSizeOfCompressed(sortedFrequencies);
			m_compressedData = Compress(data, frequencyRank, bitCount);
		}

		/// <summary>
		/// Maps each symbol to its position in the frequency-sorted order, which is its index into
		/// the code storage.
		/// </summary>
		private Dictionary<T, int> CreateRank()
		{
			int symbolCount = m_frequencySortedSymbols.Length;
			Dictionary<T, int> rank = new Dictionary<T, int>(symbolCount);
			for (int i = 0; i < symbolCount; i++)
			{
				rank.Add(m_frequencySortedSymbols[i], i);
			}
			return rank;
		}

		/// <summary>
		/// Sums count times code length per symbol; for counts 1, 2, 4 with lengths 2, 2, 1 it
		/// gives 2+4+4 = 10 bits.
		/// </summary>
		private long CalculateBitSizeOfCompressed(int[] sortedFrequencies)
		{
			int symbolCount = sortedFrequencies.Length;
			long bitSize = 0L;
			for (int i = 0; i < symbolCount; i++)
			{
				m_HuffmanCode.GetCode(i, out var length);
				bitSize += sortedFrequencies[i] * length;
			}
			return bitSize;
		}

		/// <summary>
		/// Sums the code length of each symbol in the stream, used when the code did not come from
		/// counting this stream.
		/// </summary>
		private long CalculateBitSizeOfCompressed(IList<T> symbolStream, Dictionary<T, int> frequencyRank)
		{
			long bitSize = 0L;
			foreach (T symbol in symbolStream)
			{
				m_HuffmanCode.GetCode(frequencyRank[symbol], out var length);
				bitSize += length;
			}
			return bitSize;
		}

		/// <summary>
		/// Every symbol in the stream must already be in the code; CreateRank lookups throw for any
		/// other symbol.
		/// </summary>
		protected void CompressUsingFixedCode(IList<T> symbolStream)
		{
			m_originalStreamLength = symbolStream.Count;
			Dictionary<T, int> frequencyRank = CreateRank();
			long bitCount = CalculateBitSizeOfCompressed(symbolStream, frequencyRank);
			m_compressedData = Compress(symbolStream, frequencyRank, bitCount);
		}

		/// <summary>
		/// Fills m_frequencySortedSymbols as a side effect, in the same order as the returned
		/// counts.
		/// </summary>
		private int[] SetUpFrequency(Dictionary<T, int> frequency)
		{
			int count = frequency.Count;
			int[] frequencies = new int[count];
			m_frequencySortedSymbols = new T[count];
			int index = 0;
			foreach (T key in frequency.Keys)
			{
				m_frequencySortedSymbols[index] = key;
				frequencies[index] = frequency[key];
				index++;
			}
			// Sorts counts ascending and reorders the symbols with them, so index 0 is the rarest
			// symbol.
			Array.Sort(frequencies, m_frequencySortedSymbols);
			return frequencies;
		}

		private HuffmanCodeStorage ConstructHuffmanTree(IList<T> data, out int[] sortedFrequencies)
		{
			sortedFrequencies = CountFrequency(data);
			return CreateCode(sortedFrequencies);
		}

		private byte[] Compress(IList<T> data, Dictionary<T, int> frequencyRank, long bitCount)
		{
			// For 13 bits this gives 2 bytes with 5 bits used in the last one; for 16 bits it
			// gives 2 bytes with the last one full, recorded as 8.
			long byteCount = bitCount / 8;
			m_bitCountInLastByte = (byte)(bitCount % 8);
			if (m_bitCountInLastByte != 0)
			{
				byteCount++;
			}
			else
			{
				m_bitCountInLastByte = 8;
			}
			byte[] compressed = new byte[byteCount];
			int iBit = 0;
			int iByte = 0;
			byte codeLength=0;
			ulong code;
			foreach (T symbol in data)
			{
				code = m_HuffmanCode.GetCode(frequencyRank[symbol], out codeLength);
				 Encode(compressed, ref iByte, ref iBit, code, codeLength);
			}
			return compressed;
		}

		/// <summary>
		/// Appends one code at bit position iBit of pMem[iByte], filling from the high bit down,
		/// and advances the position.
		/// </summary>
		private static void Encode(byte[] pMem, ref int iByte, ref int iBit, ulong code, byte codeLength)
		{
			// bitsLeftInByte is the number of free bits left in the current byte after this code.
			// Zero means the code fills the byte exactly, and negative means it spills into the
			// next byte.
			int bitsLeftInByte = 8 - iBit - codeLength;
			if (bitsLeftInByte == 0)
			{
				// The buffer starts at zero and earlier codes only occupy higher bits, so adding
				// acts as a bitwise OR.
				pMem[iByte] += (byte)code;
				iByte++;
				iBit = 0;
			}
			else if (bitsLeftInByte > 0)
			{
				// Shifting left by the free bits remaining places the code right after earlier
				// bits; with iBit 2 and a 3-bit code it fills bits 5 to 3.
				pMem[iByte] += (byte)(code << bitsLeftInByte);
				iBit += codeLength;
			}
			else
			{
				// Writes the high bits that fit, then recurses with the remaining -bitsLeftInByte
				// low bits masked off. For example, with 3 free bits and a 5-bit code, 2 bits go
				// to the next byte.
				pMem[iByte] += (byte)(code >> -bitsLeftInByte);
				iByte++;
				iBit = 0;
				codeLength = (byte)(-bitsLeftInByte);
				code &= Mask[codeLength - 1];
				Encode(pMem, ref iByte, ref iBit, code, codeLength);
			}
		}
		
		/// <summary>
		/// Repeatedly joins the two lightest entries in the queue under a new node j; the lighter
		/// becomes the 0 branch and the other the 1 branch. For counts 1, 2, 4, symbols 0 and 1
		/// join under node 3 of weight 3, and node 3 joins symbol 2 under the root.
		/// </summary>
		private static HuffmonTreeNode[] ConstructHuffmanTree(int[] sortedFrequencies)
		{
			int symbolCount = sortedFrequencies.Length;
			SortedList<int, int> queue = new SortedList<int, int>(symbolCount, new MultipleComparer());
			for (int i = 0; i < symbolCount; i++)
			{
				queue.Add(sortedFrequencies[i], i);
			}
			// n symbols need n-1 merges, the last one forming the root at index 2n-2, which is why
			// the arrays stop one short of it.
			int rootIndex = 2 * symbolCount - 2;
			HuffmonTreeNode[] nodes = new HuffmonTreeNode[rootIndex];
			int[] weights = new int[rootIndex];
			sortedFrequencies.CopyTo(weights, 0);
			for (int j = symbolCount; j <= rootIndex; j++)
			{
				int smallest = queue.Values[0];
				queue.RemoveAt(0);
				int nextSmallest = queue.Values[0];
				queue.RemoveAt(0);
				nodes[smallest].ParentNodeIndex = j;
				nodes[nextSmallest].ParentNodeIndex = j;
				nodes[nextSmallest].IsOneBranch = true;
				if (j >= rootIndex)
				{
					// The root's weight is never needed, and index 2n-2 lies outside weights.
					continue;
				}
				weights[j] = weights[smallest] + weights[nextSmallest];
				queue.Add(weights[j], j);
			}
			return nodes;
		}

		private int[] CountFrequency(IList<T> data)
		{
			Dictionary<T, int> frequency = new Dictionary<T, int>();
			foreach (T datum in data)
			{
				if (frequency.ContainsKey(datum))
				{
					frequency[datum] = frequency[datum] + 1;
				}
				else
				{
					frequency.Add(datum, 1);
				}
			}
			return SetUpFrequency(frequency);
		}
		/// <summary>
		/// Builds each code by walking from its leaf to the root, adding a 1 bit at each level
		/// where the node is a 1 branch. With counts 1, 2, 4 this yields 00, 01 and 1.
		/// </summary>
		private static HuffmanCodeStorage CreateCode(int[] sortedFrequencies)
		{
			int symbolCount = sortedFrequencies.Length;
			HuffmanCodeStorage singleSymbolCode;
			if (symbolCount == 0)
			{
				return new HuffmanCodeStorage(0);
			}
			// A lone symbol still gets a 1-bit code 0 so that every occurrence takes one bit and
			// the decoder can count them.
			if (symbolCount == 1)
			{
				singleSymbolCode = new HuffmanCodeStorage(1);
				singleSymbolCode.Add(0uL, 1);
				return singleSymbolCode;
			}
			HuffmonTreeNode[] nodes = ConstructHuffmanTree(sortedFrequencies);
			HuffmanCodeStorage code = new HuffmanCodeStorage(symbolCount);
			int rootIndex = 2 * symbolCount - 2;
			for (int i = 0; i < symbolCount; i++)
			{
				int codeLength = 0;
				ulong codeBits = 0uL;
				ulong significantBit = 1uL;
				HuffmonTreeNode node = nodes[i];
				// The leaf's own branch becomes bit 0, so the bit nearest the root ends up most
				// significant, matching the Trie's top-down reading.
				while (true)
				{
					if (node.IsOneBranch)
					{
						codeBits += significantBit;
					}
					significantBit <<= 1;
					codeLength++;
					// Codes are held in a ulong, so a path deeper than 64 levels cannot be stored.
					if (codeLength > 64)
					{
						throw new Exception("code length exceeds 64");
					}
					if (node.ParentNodeIndex >= rootIndex)
					{
						break;
					}
					node = nodes[node.ParentNodeIndex];
				}
				code.Add(codeBits, (byte)codeLength);
			}
			return code;
		}
	}
}
