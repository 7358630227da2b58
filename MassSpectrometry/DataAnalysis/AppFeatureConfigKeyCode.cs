/*
 * Wraps a BitArray of feature flags and derives equality, hashing and text from one uppercase hex
 * rendering made by ToString, with bit 0 as the low bit of the rightmost digit. An instance is
 * either built empty for a flag count or built around an existing array, which it holds by
 * reference. Later changes to that array, including changes made through Value, therefore change
 * its text and its comparisons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis {

///<summary>
///AppProfile feature configuration key code implementation.
/// </summary>
public class AppFeatureConfigKeyCode : IAppFeatureConfigKeyCode
   {
   #region Construction
   
   ///<summary>
   /// Initialize a new, empty AppProfile feature configuration key code.
   /// </summary>
   /// <param name="maxPosFlags">Designates maximum number of flags in bit array.</param>
   public AppFeatureConfigKeyCode(int maxPosFlags)
      {
      // Bits = 2 + 2 × maxPosFlags, all false: for example, 3 flags give 8 bits, shown as "00". A
      // negative total makes the BitArray constructor throw.
      int totBits = 2 + 2 * maxPosFlags;
      m_bitArray = new BitArray(totBits, false);
      }

   /// <summary>
   /// Constructor for existing, populated bit array.
   /// </summary>
   /// <param name="value">Bit array for configuration key.</param>
   internal AppFeatureConfigKeyCode(BitArray value)
      {
      // The array is kept by reference, not copied.
      m_bitArray = value;
      }
   #endregion Construction

   #region IAppFeatureConfigKeyCode Members

   /// <summary>
   /// Compares the hex text only, so a 6-bit array and an 8-bit array with the same set bits are
   /// equal.
   /// </summary>
   bool IAppFeatureConfigKeyCode.Equals(IAppFeatureConfigKeyCode other)
      {
      if (other == null)
         return false;
      if (ReferenceEquals(this, other))
         return true;

      // Check if key codes have same hexadecimal string representation
      bool isSame = ToString() == other.ToString();
      return isSame;
      }

   public bool FlagState(int flagIdx)
      {
      // An index outside 0..Length-1 makes the BitArray indexer throw ArgumentOutOfRangeException.
      bool status = m_bitArray[flagIdx];
      return status;
      }

   public bool ValueEquals(object otherValue)
      {
      bool hasSameVal = false;
      // Only a raw BitArray qualifies; any other object, even another key code, gives false.
      BitArray otherAsBitArray = otherValue as BitArray;
      if (otherAsBitArray != null)
         {
         // Unlike Equals, the lengths must match exactly before the text is compared.
         if (otherAsBitArray.Count == m_bitArray.Count)
            {
            string localStr = ToString();
            string otherStr = new AppFeatureConfigKeyCode(otherAsBitArray).ToString();

            hasSameVal = localStr == otherStr;
            }
         }

      return hasSameVal;
      }

   public object Value
      {
      get
         {
         // Returns the live array, so setting bits through it changes this instance's ToString,
         // Equals and GetHashCode results.
         return m_bitArray;
         }
      }
   #endregion IAppFeatureConfigKeyCode Members

   #region Overrides
   public override string ToString()
      {
      // Rounds up: 10 bits make 3 digits, and the missing high bits of the last nibble count as 0.
      int totNibbles = m_bitArray.Length / 4;
      if (totNibbles * 4 < m_bitArray.Length)
         ++totNibbles;
      List<char> nibbles = new List<char>();
      for (int nibbleIdx = 0; nibbleIdx < totNibbles; nibbleIdx++)
         {
         int ival = 0;
         for (int cnt = 0; cnt < 4; cnt++)
            {
            int bitIdx = nibbleIdx * 4 + cnt;
            if (bitIdx >= m_bitArray.Length)
               break;
            if (m_bitArray[bitIdx])
               ival += (1 << cnt);
            }

         nibbles.Add(IntToHex(ival));
         }

      // Nibbles produced by low order nibble to high order nibble
      // but need results of high to low for string representation
      StringBuilder sb = new StringBuilder();
      // Example: in an 8-bit array with bits 0 and 5 set, the nibbles come out as 1 then 2, and
      // the string is "21".
      for (int idx = nibbles.Count - 1; idx >= 0; idx--)
         {
         sb.Append(nibbles[idx]);
         }

      return sb.ToString();
      }

   public override bool Equals(object obj)
      {
      IAppFeatureConfigKeyCode otherKeyCode = obj as IAppFeatureConfigKeyCode;
      // An object that is not a key code becomes null and so compares unequal.
      return ((IAppFeatureConfigKeyCode)this).Equals(otherKeyCode);
      }

   public override int GetHashCode()
      {
      // Hashes the same text that Equals compares, so equal key codes hash alike.
      return ToString().GetHashCode();
      }
   #endregion Overrides

   #region Non-public 
   /// <summary>
   /// Maps 0–15 to '0'–'9' and 'A'–'F'.
   /// </summary>
   private char IntToHex(int ival)
      {
      switch (ival)
         {
         case 0:
            return '0';
         case 1:
            return '1';
         case 2:
            return '2';
         case 3:
            return '3';
         case 4:
            return '4';
         case 5:
            return '5';
         case 6:
            return '6';
         case 7:
            return '7';
         case 8:
            return '8';
         case 9:
            return '9';
         case 10:
            return 'A';
         case 11:
            return 'B';
         case 12:
            return 'C';
         case 13:
            return 'D';
         case 14:
            return 'E';
         case 15:
            return 'F';
         default:
            return 'x';
         }
      }
   BitArray m_bitArray;
   #endregion Non-public
   }
}
