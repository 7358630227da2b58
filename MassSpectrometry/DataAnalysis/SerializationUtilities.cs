/*
 * Writes and reads collection members of a SerializationInfo in compact forms, and finds the
 * version a serialized type was stored with. Each Serialize method has a matching Deserialize
 * method that expects the same member name and layout. The dictionary pair splits entries into
 * parallel key and value arrays. The flags dictionary becomes eighteen UInt32 bitmasks, and the
 * units dictionary becomes one byte array in four equal blocks. The flag and units readers fall
 * back to reading the member as a whole Dictionary when the compact form cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Serialization helper methods. C# does not support virtual static methods.
    /// </summary>
    public class SerializationUtilities
    {
        /// <summary>
        /// This method reads the version number from the serialization info regardless
        /// of the generic declaration. C# was not able to predict the first two generic
        /// versions.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <returns>Version of serialized object</returns>
        public static int ReadVersion(SerializationInfo info, string className, out string pfx)
        {
            // Stays at -1 only until a lookup succeeds; every path either sets it or throws.
            int version = -1;

            // C# doesn't support virtual calls to static methods
            pfx = className + "+";
            // Tries three member-name prefixes in turn; pfx reports the one that worked so callers
            // can read sibling members with it. For className "Foo" the names tried are
            // "Foo+m_version", "Foo`1+m_version" and "m_version".
            try
            {
                version = info.GetInt32(pfx + "m_version");
            }
            catch
            {
                // The "`1" form is how the runtime names a type with one generic parameter.
                pfx = className + "`1+";
                try
                {
                    version = info.GetInt32(pfx + "m_version");
                }
                catch
                {
                    // Last attempt is an unprefixed "m_version".
                    pfx = string.Empty;
                    try
                    {
                        version = info.GetInt32(pfx + "m_version");
                    }
                    catch
                    {
                        // The resource string is used as a format with className as argument {0}.
                        string msg = Resources.Cant_Find_Version_For_Deserialization;
                        throw new SerializationException(string.Format(CultureInfo.CurrentUICulture, msg, className));
                    }
                }
            }

            return version;
        }

        #region Serialize Dictionary Helpers

        public static void SerializeDictionary<K, V>(SerializationInfo info, string memberName, Dictionary<K, V> dictionary)
        {
            if (memberName == null || memberName.Length == 0)
            {
                throw new ArgumentException(Resources.Name_Parameter_Cannot_Be_Null_Or_Empty);
            }

            K[] keyArray = null;
            V[] valueArray = null;

            // A null dictionary writes both members as null arrays, and DeserializeDictionary then
            // returns null.
            if (dictionary != null)
            {
                keyArray = new K[dictionary.Count];
                // Dictionary keeps Keys and Values in matching order, so index i in both arrays is
                // the same entry.
                dictionary.Keys.CopyTo(keyArray, 0);

                valueArray = new V[dictionary.Count];
                dictionary.Values.CopyTo(valueArray, 0);
            }

            // Writes two members, memberName + "Key" and memberName + "Value"; the reader must be
            // given the same memberName.
            info.AddValue(memberName + "Key", keyArray);
            info.AddValue(memberName + "Value", valueArray);
        }

        public static Dictionary<K, V> DeserializeDictionary<K, V>(SerializationInfo info, string memberName)
        {
            Dictionary<K, V> dictionary = null;
            K[] keyArray = null;
            V[] valueArray = null;

            try
            {
                keyArray = (K[])info.GetValue(memberName + "Key", typeof(K[]));
                valueArray = (V[])info.GetValue(memberName + "Value", typeof(V[]));

                // If either array is null the result stays null rather than an empty dictionary.
                if (keyArray != null && valueArray != null)
                {
                    dictionary = new Dictionary<K, V>();
                    for (int idx = 0; idx < keyArray.Length; ++idx)
                    {
                        // A duplicate key, or a value array shorter than the key array, throws
                        // here; the catch below rewraps it as a SerializationException naming the
                        // member.
                        dictionary.Add(keyArray[idx], valueArray[idx]);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = Resources.Error_Deserializing_Dictionary;
                throw new SerializationException(string.Format(CultureInfo.CurrentUICulture, msg, memberName), e);
            }

            return dictionary;
        }

        /// <summary>
        /// Packs the flags into UInt32 values: nine key-presence masks followed by nine value
        /// masks, which cover attribute numbers 0 to 287.
        /// </summary>
        public static void SerializeHasValuesDictionary(SerializationInfo info, string memberName, Dictionary<ResultAttribute, bool> dictionary)
        {
            if (memberName == null || memberName.Length == 0)
            {
                throw new ArgumentException(Resources.Name_Parameter_Cannot_Be_Null_Or_Empty);
            }

            // Serialize as bitmask
            const int MaskSize = 9;
            UInt32 [] keyMaskArray = new UInt32[MaskSize];
            UInt32 [] valueMaskArray = new UInt32[MaskSize];

            for (int idx = 0; idx < MaskSize; ++idx)
            {
                keyMaskArray[idx] = 0;
                valueMaskArray[idx] = 0;
            }

            // A null dictionary throws here. Key number k sets bit k % 32 of mask word k / 32. For
            // k = 40 that is bit 8 of word 1, and the same bit in the value mask is set only when
            // the flag is true.
            foreach (KeyValuePair<ResultAttribute, bool> de in dictionary)
            {
                int keyInt = (int)de.Key;
                int elementInt = keyInt / 32;
                int bitInt = keyInt % 32;

                // For bit 31, the int shift gives int.MinValue, and the cast turns it into
                // 0x80000000 as the mask needs.
                UInt32 mask = (UInt32)(1 << bitInt);

                keyMaskArray[elementInt] |= mask;
                if (de.Value)
                {
                    valueMaskArray[elementInt] |= mask;
                }
            }

            // Layout is key masks in slots 0 to 8, then value masks in slots 9 to 17.
            UInt32[] saveMask = new UInt32[MaskSize * 2];

            for (int idx = 0; idx < MaskSize; ++idx)
            {
                saveMask[idx] = keyMaskArray[idx];
                saveMask[idx+MaskSize] = valueMaskArray[idx];
            }

            info.AddValue(memberName, saveMask);
        }


        public static Dictionary<ResultAttribute, bool> DeserializeHasValuesDictionary(SerializationInfo info, string memberName)
        {
            Dictionary<ResultAttribute, bool> dictionary = null;

            try
            {
                // Built before the read so the loop below can fill it; the catch replaces it
                // wholesale.
                dictionary = new Dictionary<ResultAttribute, bool>();

                UInt32[] maskArray = (UInt32[])info.GetValue(memberName, typeof(UInt32[]));

                const int MaskSize = 9;
                UInt32[] keyMaskArray = new UInt32[MaskSize];
                UInt32[] valueMaskArray = new UInt32[MaskSize];

                for (int idx = 0; idx < MaskSize; ++idx)
                {
                    keyMaskArray[idx] = maskArray[idx];
                    valueMaskArray[idx] = maskArray[idx + MaskSize];
                }

                // Walks all 288 bit positions; a set key bit adds that attribute, and the value
                // bit at the same position gives its flag.
                for (int inx = 0; inx < MaskSize * 32; ++inx)
                {
                    int elementInt = inx / 32;
                    int bitInt = inx % 32;

                    UInt32 mask = (UInt32)(1 << bitInt);
                    if ((keyMaskArray[elementInt] & mask) > 0)
                    {
                        ResultAttribute key = (ResultAttribute)(inx);
                        bool val = (valueMaskArray[elementInt] & mask) != 0;
                        dictionary.Add(key, val);
                    }
                }
            }
            catch
            {
                // Any failure in the mask path is taken to mean the member was stored as a plain
                // dictionary. The member is read again in that form, and an error there is not
                // caught.
                dictionary = (Dictionary<ResultAttribute, bool>)info.GetValue(memberName, typeof(Dictionary<ResultAttribute, bool>));
            }

            return dictionary;
        }

        public static void SerializeUnitsDictionary(SerializationInfo info, string memberName, Dictionary<DataValueType, IUnitsAndPrecision> dictionary)
        {
            // A null dictionary throws here.
            Int32 cnt = dictionary.Count;
            byte[] vterr = new byte[cnt];
            byte[] uterr = new byte[cnt];
            byte[] pterr = new byte[cnt];
            byte[] pderr = new byte[cnt];
            int index = 0;
            foreach (KeyValuePair<DataValueType, IUnitsAndPrecision> de in dictionary)
            {
                IUnitsAndPrecision unitsAndPrecision = de.Value;
                Int64 pd = unitsAndPrecision.PrecisionDigits;
                // Precision digits above 255 are clamped so they fit one byte.
                if (pd > 0xFF) { pd = 0xFF; }
                pderr[index] = (byte)pd;
                uterr[index] = (byte)unitsAndPrecision.DataUnit;
                // The stored type comes from the value, not the dictionary key, and the reader
                // rebuilds keys from it.
                vterr[index] = (byte)unitsAndPrecision.DataValueType;
                pterr[index++] = (byte)unitsAndPrecision.PrecisionType;
            }

            // Column-major layout in four blocks of cnt bytes. For two entries the array is [vt0,
            // vt1, du0, du1, pt0, pt1, pd0, pd1].
            byte[] saver = new byte[4 * cnt];
            for (int idx = 0; idx < cnt; ++idx)
            {
                saver[idx] = vterr[idx];
                saver[idx + cnt] = uterr[idx];
                saver[idx + 2 * cnt] = pterr[idx];
                saver[idx + 3 * cnt] = pderr[idx];
            }

            info.AddValue(memberName, saver);
        }

        /// <summary>
        /// Reads the four-column byte layout; if that is not a byte array, the member is read again
        /// as a plain dictionary. Only a SerializationException or InvalidCastException triggers that retry.
        /// </summary>
        public static Dictionary<DataValueType, IUnitsAndPrecision> DeserializeUnitsDictionary(SerializationInfo info, string memberName)
        {
            Dictionary<DataValueType, IUnitsAndPrecision> dictionary = null;
            // The serialized format is a byte[] of size equal to 4x the count
            try
            {
                byte[] saver = null;
                saver = (byte[])info.GetValue(memberName, typeof(byte[]));
                // Integer division drops any trailing bytes that do not fill a whole entry.
                int count = saver.Length / 4;
                int residualCount = saver.Length % 4;

                dictionary = new Dictionary<DataValueType, IUnitsAndPrecision>();
                for (int idx = 0; idx < count; ++idx)
                {
                    // Each entry reads its four bytes at idx, idx + count, idx + 2·count and idx +
                    // 3·count, mirroring the writer's blocks.
                    DataValueType vt = (DataValueType)saver[idx];
                    DataUnit du = (DataUnit)saver[idx + count];
                    DisplayPrecisionType dp = (DisplayPrecisionType)saver[idx + 2 * count];
                    int p = saver[idx + 3 * count];

                    IUnitsAndPrecision up = new UnitsAndPrecision(vt, du, dp, p);
                    // Two entries with the same stored DataValueType throw an ArgumentException
                    // here, and that exception is not caught.
                    dictionary.Add(vt, up);
                }
            }
            catch (SerializationException)
            {
                dictionary = (Dictionary<DataValueType, IUnitsAndPrecision>)info.GetValue(memberName, typeof(Dictionary<DataValueType, IUnitsAndPrecision>));
            }
            catch (InvalidCastException)
            {
                dictionary = (Dictionary<DataValueType, IUnitsAndPrecision>)info.GetValue(memberName, typeof(Dictionary<DataValueType, IUnitsAndPrecision>));
            }
            return dictionary;
        }

        #endregion
    }
}
