using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Mathematics
{
	//Convert a symbol stream to long standing bytes
	//Lossless compression based on simple Huffman encoding
	public class ListCompressor<T>
	{
	#region members
		
		//m_HuffmanCode currently supports max code length 64
		//if we have a skewed huffman tree, code length may be larger than 64
		//for current ion mobility data, the frequency between two neighbouring intensity values is low
		private T[] m_frequencySortedSymbols;
		private HuffmanCodeStorage m_HuffmanCode = null;

		private byte[] m_compressedData = null;

		private byte m_bitCountInLastByte;

		private static ulong[] Mask;

	#endregion

	#region initialization

		static ListCompressor()
		{
			Mask = new ulong[64];
			// Mask[i] keeps the low i + 1 bits, e.g. Mask[2] = 0b111 and Mask[63] keeps all 64.
			Mask[63] = 0xFFFFFFFFFFFFFFFF;
			for (int i = 62; i >= 0; i--)
			{
				Mask[i] = Mask[i + 1] >> 1;
			}
		}
		
		/// <summary>
		/// The frequency map fixes the vocabulary and the code; a decoder must be built from the
		/// same frequencies, and compressing a symbol missing from the map fails at the rank
		/// lookup.
		/// </summary>
		public ListCompressor(Dictionary<T, int> frequency)
		{
			int[] sortedFrequencies = SetUpFrequency(frequency);
			m_HuffmanCode = CreateCode(sortedFrequencies);
		}

	#endregion
		
	#region public functions

		//Get	byte[]				length int(the array length),
		//bitCountInLastByte byte, 
		//			compressedData byte[length]
		public byte[] GetCompressedData(IList<T> symbolStream)
		{
			Compress(symbolStream);
			// Layout: 4-byte payload length, 1-byte count of valid bits in the last byte, then the
			// payload; e.g. a 3-byte payload gives 8 bytes.
			int nBytes = 4 + 1 + m_compressedData.Length;
			byte[] list = new byte[nBytes];

			using (BinaryWriter writer = new BinaryWriter(new MemoryStream(list)))
			{
				writer.Write(m_compressedData.Length);
				writer.Write(m_bitCountInLastByte);
				writer.Write(m_compressedData);
			}
			return list;
		}

		public T[] GetUncompressedData(byte[] code, ref int offset)
		{
			Uncompress(code, ref offset);

			// A zero-length payload decodes to an empty array; the last-byte handling below needs
			// at least one byte.
			if (m_compressedData.Length == 0)
			{
				return new T[0];
			}

			// This is only a capacity estimate for the list; the decoded count comes from the
			// bits.
			int length = (int)(1 + 2 * m_HuffmanCode.AverageLength * m_compressedData.Length / 8);
			List<T> uncompressedData = new List<T>(length);
			Trie trie = new Trie(m_HuffmanCode, m_frequencySortedSymbols);

			//decompress data one byte by one byte
			int n = m_compressedData.Length - 1;
			for (int i = 0; i < n; i++)
			{
				byte value = m_compressedData[i];
				// Bits are read from the most significant bit down, matching Encode, which fills
				// each byte from the top.
				for (int j = 7; j >= 0; --j)
				{
					if (trie.TravelDown((value >> j) & 1))
						uncompressedData.Add(trie.Symbol);
				}
			}

			byte m = m_compressedData[n];
			for (int i = 0; i < m_bitCountInLastByte; ++i)
			{
				if (trie.TravelDown((m >> (7 - i)) & 1))
					uncompressedData.Add(trie.Symbol);
			}

			int nElements = uncompressedData.Count;
			T[] uncompressed = new T[nElements];
			uncompressedData.CopyTo(uncompressed);
			return uncompressed;
		}

	#endregion

	#region private functions

		public void Compress(IList<T> symbolStream)
		{
			// The rank must come from the same sorted symbols the code was built from, since a
			// code is looked up by rank.
			Dictionary<T, int> rank = CreateRank();
			// Sizing first lets Compress allocate the output once, at the exact byte count.
			long bitCountOfCompressed = CalculateBitSizeOfCompressed(symbolStream, rank);
			m_compressedData = Compress(symbolStream, rank, bitCountOfCompressed);
		}
		
		private void Uncompress(byte[] code, ref int offset)
		{
			using (BinaryReader stream = new BinaryReader(new MemoryStream(code, offset, code.Length - offset)))
			{
				int length = stream.ReadInt32();
				m_bitCountInLastByte = stream.ReadByte();
				m_compressedData = stream.ReadBytes(length);
				// The offset is moved past this block so that several blocks can be read from one
				// buffer in turn.
				offset += (4 + 1 + length);
			}
		}

		private int[] SetUpFrequency(Dictionary<T, int> frequency)
		{
			int count = frequency.Count;
			int[] frequencies = new int[count];
			m_frequencySortedSymbols = new T[count];//will be resorted
			int j = 0;
			foreach (T symbol in frequency.Keys)
			{
				m_frequencySortedSymbols[j] = symbol;
				frequencies[j] = frequency[symbol];
				j++;
			}

			// This sorts ascending by frequency and moves the symbols along, so the rarest symbols
			// get the lowest ranks.
			Array.Sort(frequencies, m_frequencySortedSymbols);

			// Symbols with equal frequency are then ordered by value, so the code does not depend
			// on dictionary enumeration order and encoder and decoder agree.
			SortSymbolsWithSameFrequency(frequencies, m_frequencySortedSymbols);

			return frequencies;
		}

		private static void SortSymbolsWithSameFrequency(int[] frequency, T[] symbols)
		{
			int length = frequency.Length;
			int start = 0;
			for (int i = 1; i <= length; i++)
			{
				if (i == length || frequency[i] != frequency[i - 1])
				{
					int n = i - start;
					if (n > 1)
						Array.Sort(symbols, start, n);
					start = i;
				}
			} 
		}

		private static HuffmanCodeStorage CreateCode(int[] sortedFrequencies)
		{
			int n = sortedFrequencies.Length;

			HuffmanCodeStorage code;
			if (n == 0)
			{
				return new HuffmanCodeStorage(0);
			}
			// With one symbol there is no tree; it gets code 0 of length 1, so each occurrence
			// costs one bit and AverageLength stays 0.
			if (n == 1)
			{
				code = new HuffmanCodeStorage(1);
				code.Add(0, 1);
				return code;
			}
			
			HuffmonTreeNode[] nodes = ConstructHuffmanTree(sortedFrequencies);

			code = new HuffmanCodeStorage(n);
			
			// Leaves are 0..n-1 and internal nodes n..2n-3; the root, 2n-2, is never stored, so
			// reaching it ends the walk.
			int rootIndex = 2 * n - 2;
			float averageLengthNumerator = 0;
			float averageLengthDenominator = 0;

			for (int i = 0; i < n; i++)
			{
				int codeLength = 0;

				{
					ulong codeBits = 0;
					ulong significantBit = 1;

					HuffmonTreeNode node = nodes[i];//start with a leaf node 
					while (true)
					{
						// Walking from leaf to root fills the bits from the least significant
						// upward, so the edge next to the root becomes the most significant bit.
						if (node.IsOneBranch)
						{
							codeBits += significantBit;
						}
						significantBit <<= 1;
						codeLength++;

						// Codes are held in at most a ulong, so more than 64 bits cannot be
						// stored.
						if (codeLength > 64)
						{
							throw (new Exception("code length exceeds 64"));
						}
					
						int parentIndex = node.ParentNodeIndex;
						if (parentIndex >= rootIndex)
						{
							break;
						}
						node = nodes[node.ParentNodeIndex];
					}

					int frequency = sortedFrequencies[i];
					averageLengthNumerator += (codeLength * frequency);
					averageLengthDenominator += frequency;

					code.Add(codeBits, (byte)codeLength);
				}
			}

			averageLengthNumerator /= averageLengthDenominator;
			code.AverageLength = averageLengthNumerator;

			return code;
		}

		private Dictionary<T, int> CreateRank()
		{
			int n = m_frequencySortedSymbols.Length;
			Dictionary<T, int> rank = new Dictionary<T, int>(n);
			for (int i = 0; i < n; ++i)
				rank.Add(m_frequencySortedSymbols[i], i);
			return rank;
		}

		private long CalculateBitSizeOfCompressed(IList<T> symbolStream,
													Dictionary<T, int> frequencyRank)
		{
			long bitSize = 0;
			byte codeLength;
			foreach (T symbol in symbolStream)
			{
				m_HuffmanCode.GetCode(frequencyRank[symbol], out codeLength);
				bitSize += codeLength;
			}
			return bitSize;
		}

		private byte[] Compress(IList<T> data, Dictionary<T, int> frequencyRank, long bitCount)
		{
			long byteCount = bitCount / 8;
			// When the bit count is a multiple of 8 the last byte is full and 8 is recorded; e.g.
			// 19 bits give 3 bytes with 3 valid bits in the last one.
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
			int byteIndex = 0;
			int bitIndex = 0;

			//Huffman Code work is actually little compared to byte array operation
			//while it is best to combine the two into one function, we still provide the flexibility to let user to seperate these two operations
			//meantime these two functions are of equal length, no function is easier to hit the bottleneck 
			foreach (T symbol in data)
			{
				byte codeLength;
				ulong code = m_HuffmanCode.GetCode(frequencyRank[symbol], out codeLength);
				Encode(compressed, ref byteIndex, ref bitIndex, code, codeLength);
			}

			return compressed;
		}

		private static HuffmonTreeNode[] ConstructHuffmanTree(int[] sortedFrequencies)
		{
			int n = sortedFrequencies.Length;
			// The comparer never reports equality, so equal frequencies can coexist as keys and
			// keep their insertion order; entries are taken only with RemoveAt(0).
			SortedList<int, int> heap = new SortedList<int, int>(n, new MultipleComparer());
			for (int i = 0; i < n; i++)
			{
				heap.Add(sortedFrequencies[i], i);
			}

			int n2m2 = 2 * n - 2;
			HuffmonTreeNode[] nodes = new HuffmonTreeNode[n2m2];
			int[] frequencies = new int[n2m2];
			sortedFrequencies.CopyTo(frequencies, 0);

			// The loop makes n - 1 merges; the last one creates the root, which is not pushed back
			// on the heap.
			for (int i = n; i <= n2m2; i++)
			{
				int smallest = heap.Values[0];
				heap.RemoveAt(0);
				int nextSmallest = heap.Values[0];
				heap.RemoveAt(0);
				nodes[smallest].ParentNodeIndex = i;
				nodes[nextSmallest].ParentNodeIndex = i;
				// The larger of the two merged nodes takes the 1 branch and the smaller takes 0.
				nodes[nextSmallest].IsOneBranch = true;
				if (i < n2m2)
				{
					frequencies[i] = frequencies[smallest] + frequencies[nextSmallest];
					heap.Add(frequencies[i], i);
				}
			}

			return nodes;
		}

		//the depth of Huffmon tree may exceed 64, then |code| is not enough
		private struct HuffmonTreeNode
		{
			public int ParentNodeIndex;
			public bool IsOneBranch;
		}

	#endregion
		
	#region coding

		private static void Encode(byte[] pMem, ref int iByte, ref int iBit, ulong code, byte codeLength)
		{
			// This is the number of bits still free in the current byte after the code; e.g. iBit
			// 5 and length 6 give -3.
			int bitLeftInByte = 8 - iBit - codeLength;
			if (bitLeftInByte == 0)
			{
				// Adding works like OR here because the array starts zeroed and written bit ranges
				// never overlap.
				pMem[iByte] += (byte)code;
				++iByte;
				iBit = 0;
			}
			else if (bitLeftInByte > 0)
			{
				pMem[iByte] += (byte)(code << bitLeftInByte);
				iBit = iBit + codeLength;
			}
			else
			{
				// On overflow the top bits fill the current byte, and the remaining -bitLeftInByte
				// low bits go to the next byte by recursion.
				pMem[iByte] += (byte)(code >> (-bitLeftInByte));
				++iByte;
				iBit = 0;
				codeLength = (byte)(-bitLeftInByte);
				// Keeps only the low codeLength bits that are not yet written.
				code &= ListCompressor<T>.Mask[codeLength - 1];
				ListCompressor<T>.Encode(pMem, ref iByte, ref iBit, code, codeLength);
			}
		}

	#endregion

	#region nested class HuffmanCodeStorage

		//Add and GetCode are performance important
		//Store Short code, medium code, long code, in seperate containers
		private class HuffmanCodeStorage
		{
			/// <summary>
			/// GetCode maps an index through the bucket counts, so every long code must be added
			/// before any medium code, and every medium code before any short one.
			/// </summary>
			private List<ulong> m_longCode;//length exceed 32
			private List<uint> m_mediumCode;//length exceed 16 and up to 32
			private List<ushort> m_shortCode = new List<ushort>();
						
			//m_longCodeCount is the lower bound of symbol index that has medium code
			//m_longAndMediumCodeCount is the lower bound of symbol index that has short code
			private int m_longCodeCount = -1;//a sign for non-initialized state
			private byte[] m_codeLengths;//codeLength can be 64,
			private int m_codeCount;			
			private int m_longAndMediumCodeCount;
			private float m_averageLength;
			
			public HuffmanCodeStorage(int vocabularySize)
			{
				m_codeLengths = new byte[vocabularySize];
			}

			public HuffmanCodeStorage()
			{
			}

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

				// The bucket bounds are only set once the last code is added; GetCode is usable
				// only after that.
				if (m_codeCount == m_codeLengths.Length)
				{
					Wrapup();
				}
			}

			public ulong GetCode(int symbolIndex, out byte length)
			{
				length = this.m_codeLengths[symbolIndex];
				if (symbolIndex >= m_longAndMediumCodeCount)
				{
					return m_shortCode[symbolIndex - m_longAndMediumCodeCount];
				}
				else if (symbolIndex >= m_longCodeCount)
				{
					return m_mediumCode[symbolIndex - m_longCodeCount];
				}

				return m_longCode[symbolIndex];
			}

			public float AverageLength
			{
				get { return m_averageLength; }
				set { m_averageLength = value; }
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

	#endregion
			
	#region nested class MultipleComparer

		//SortedList<TKey, TValue> will not accept duplicate keys
		//We need the ints to be arranged in a sorted way, then actually one 
		//keep track of the order of previous insertion, and don't worry about unstable sorting
		//Unstable sorted list will cause 
		//Huffman coding to arrive different or even worse disastrous trees every time we create the code
		private class MultipleComparer : IComparer<int>
		{
			public int Compare(int i, int j)
			{
				// Equal keys report "less", so a newly inserted key goes after existing equal
				// keys.
				if (i == j)
				{//let previous inserted items stay before
					return -1;
				}

				return (i < j) ? -1 : 1;
			}
		}

	#endregion

	#region nested class Trie

		//trie is tree that stores strings, when bit i is a child of another node, they must 
		//share the same prefix of bits [0, i - 1]
		private class Trie
		{
			private Node m_pRoot;
			private Node m_pCurrentNode;
			private T m_symbol;

			public Trie(HuffmanCodeStorage code, T[] frequencySortedSymols)
			{
				m_pRoot = new Node();
				
				int nSymbols = frequencySortedSymols.Length;
				for (int i = 0; i < nSymbols; i++)
				{	
					byte codeLength;
					ulong unsignedCode = code.GetCode(i, out codeLength);
					Insert(frequencySortedSymols[i], unsignedCode, codeLength);
				}
				m_pCurrentNode = m_pRoot;
			}
			
			public bool TravelDown(int bit)
			{
				Node pNextChild = (bit == 0) ? m_pCurrentNode.m_pLeftChild : m_pCurrentNode.m_pRightChild;
				// Only leaves lack children; hitting one emits its symbol and restarts at the root
				// for the next code.
				if (pNextChild.m_pLeftChild == null)
				{
					m_symbol = pNextChild.m_symbol;
					m_pCurrentNode = m_pRoot;
					return true;
				}
				m_pCurrentNode = pNextChild;
				return false;
			}

			public T Symbol
			{ get { return m_symbol; } }
			
			private void Insert(T symbol, ulong iCode, int iLength)
			{
				if (iLength <= 0)
					return;

				Node pNode = m_pRoot;
				//must use 1 here, not 0
				for (int i = iLength - 1; i > 0; --i)
				{
					if (((iCode >> i) & 1) != 0)
					{
						if (pNode.m_pRightChild == null)
						{
							pNode.m_pRightChild = new Node();
						}
						pNode = pNode.m_pRightChild;
					}
					else
					{
						if (pNode.m_pLeftChild == null)
						{
							pNode.m_pLeftChild = new Node();
						}
						pNode = pNode.m_pLeftChild;
					}
				}

				if ((iCode & 1) != 0)
				{
					pNode.m_pRightChild = new Node(symbol);
				}
				else
				{
					pNode.m_pLeftChild = new Node(symbol);
				}
			}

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
		}

	#endregion
	}
}
