using System;
using System.Data;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Classes derived from XmlWriter which computes a hash over the file and writes that
    /// hash into the first XML element.
    /// </summary>
    public class XmlHashWriter : XmlTextWriter
    {
        /// <summary>
        /// XmlHashWriter constructor
        /// </summary>
        /// <param name="attributeName">The attribute name of the first element reserved 
        /// for the hash.</param>
        public XmlHashWriter( System.IO.Stream stream, System.Text.Encoding encoding, string attributeName ) : base( stream, encoding )
        {
            m_encoding = encoding;
            // HasherType must name a HashAlgorithm with a public parameterless constructor, or the
            // cast leaves null.
            m_hasher = Activator.CreateInstance( HasherType ) as HashAlgorithm ;
            m_hashAttrName = attributeName;
        }

        /// <summary>
        /// Override to clean up resources
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing )
                {
                    IDisposable hasher = m_hasher;
                    if( null != hasher )
                        hasher.Dispose();
                    m_hasher = null;
                }
            }
            finally
            {
                base.Dispose (disposing);
            }
        }

        /// <summary>
        /// Checks whether the stream had the correct hash. Restores the original position afterwards.
        /// This method supports encodings in which the string HashCode is not encoded as a multi-byte
        /// symbols.
        /// </summary>
        /// <param name="stream">Input stream</param>
        /// <param name="attributeName">attribute name of the element hash.</param>
        public static bool CheckHashCode( System.IO.Stream stream, string attributeName )
        {
            string hashCodeStringRead;
            return CheckHashCode( stream, attributeName, out hashCodeStringRead );
        }


        /// <summary>
        /// Checks whether the stream had the correct hash. Restores the original position afterwards. 
        /// This method supports encodings in which the string HashCode is not encoded as a multi-byte
        /// symbols.
        /// </summary>
        /// <param name="stream">Input stream</param>
        /// <param name="attributeName">attribute name of element hash.</param>
        /// <param name="hashCodeStringRead">The hash which was found in the file.</param>
        public static bool CheckHashCode( System.IO.Stream stream, string attributeName, out string hashCodeStringRead )
        {
            long iPos = stream.Position;
            try
            {
                return _CheckHashCode( stream, attributeName, out hashCodeStringRead );
            }
            finally
            {
                // The position is restored even if reading throws, so the stream must be seekable.
                stream.Position = iPos;
            }
        }


        /// <summary>
        /// Converts the bytes to a hex string without separators.
        /// </summary>
        public static String BytesToString( Byte[] bytes )
        {
            StringBuilder hexString = new StringBuilder( );
            if( null != bytes )
                hexString.Append( BitConverter.ToString( bytes ) );
            hexString.Replace( "-", "" );
            return hexString.ToString();
        }


        private static bool _CheckHashCode( Stream stream, string attributeName, out string hashCodeStringRead )
        {
            hashCodeStringRead = null;
            // Takes the hash from the first element, in document order, that carries the
            // attribute.
            XmlTextReader reader = new XmlTextReader( stream );
            reader.XmlResolver = null;
            while( reader.Read() )
            {
                if( reader.NodeType == XmlNodeType.Element )
                    if( reader.MoveToAttribute( attributeName ) )
                    {
                        hashCodeStringRead = reader.Value;
                        break;
                    }
            }

            if( hashCodeStringRead == null )
                return false;

            Encoding encoding = reader.Encoding;
            if( null == encoding )
                encoding = DefaultEncoding;

            // find the hash attribute and compute the hash as if its value
            // were still the placeholder written by the writer
            stream.Position = 0;

            string str2Find = attributeName + "=\"";
            long iPos = FindStringInStream( stream, encoding, str2Find );

            if( iPos < 0 ) { return false; }

            // Byte offset just past the opening quote of the attribute value, where the hash
            // characters begin.
            long iPosEndAttribute = iPos + encoding.GetByteCount( str2Find );
            stream.Position = 0;
            String computedHashCode = null;

            using( Stream streamInMemory = new MemoryStream() )
            {
                using( HashAlgorithm hasher = Activator.CreateInstance( HasherType ) as HashAlgorithm )
                {
                    for( int i = 0; i < iPosEndAttribute; i++ )
                        streamInMemory.WriteByte( (byte)stream.ReadByte() );

                    byte[] XByte = encoding.GetBytes( "X" );
                    // Replaces the stored hash characters with 'X' placeholders, matching what the
                    // writer hashed. For SHA-512 that is 512 / 8 × 2 = 128 hex characters.
                    for( int i = 0; i < hasher.HashSize / 8 * 2; i++ )
                    {
                        stream.Position += XByte.Length;
                        streamInMemory.Write( XByte, 0, XByte.Length );
                    }

                    byte[] partBuf = new byte[2048];
                    int bytesRead;
                    while( 0 < ( bytesRead = stream.Read( partBuf, 0, partBuf.Length ) ) )
                        streamInMemory.Write( partBuf, 0, bytesRead );

                    streamInMemory.Position = 0;            // rewind, because ComputeHash will not rewind
                    Byte[] hashCode = hasher.ComputeHash( streamInMemory );
                    computedHashCode = BytesToString( hashCode );
                }
            }

            // The comparison is case-sensitive; BitConverter produces uppercase hex.
            return computedHashCode == hashCodeStringRead;
        }

        /// <summary>
        /// This method overrides the WriteStartElement() method for embedding the hash code in the 
        /// first start tag.
        /// </summary>
        public override void WriteStartElement( string prefix,  string localName, string ns )
        {
            // Handles only the first start element. The placeholder must go in before any content
            // so that its byte length is fixed when the hash is patched in.
            base.WriteStartElement( prefix, localName, ns );

            if( !m_firstElementDone )
            {
                // Flushing makes BaseStream.Position reflect every byte written so far, so the
                // recorded offset is exact.
                Flush();
                m_hashPosition = BaseStream.Position;
                int hashCodeLength = m_hasher.HashSize / 8 * 2;
                StringBuilder XString = new StringBuilder();
                for( int i=0; i<hashCodeLength; i++)
                    XString.Append('X');
                WriteAttributeString( m_hashAttrName, XString.ToString() );

                m_firstElementDone = true;
            }
        }


        /// <summary>
        /// This method computes the hash code and writes it into the XML file.
        /// It should be called only once (in the end).
        /// </summary>
        public string ComputeAndWriteHash()
        {
            Flush();
            long iPos = BaseStream.Position;
            try
            {
                // compute hash from beginning
                BaseStream.Position = 0;
                // The hash is computed with the placeholder still in place, which is what the
                // reader reproduces.
                StringBuilder hashString = ComputeHashString( BaseStream, m_hasher );

                // write hash
                BaseStream.Position = m_hashPosition;
                // Skips the space, name, equals sign and quote that XmlTextWriter writes before
                // the value. This relies on double quotes and a single space separator.
                BaseStream.Position += m_encoding.GetByteCount( " " + m_hashAttrName + "=\"" );
                byte[] hashBytes = m_encoding.GetBytes( hashString.ToString() );
                BaseStream.Write( hashBytes, 0, hashBytes.Length );
                Flush();

                return hashString.ToString();
            }
            finally
            {
                BaseStream.Position = iPos;
            }
        }

        /// <summary>
        /// Computes the hash and converts it to a string
        /// Expects that the stream is at the zero position.
        /// </summary>
        private static StringBuilder ComputeHashString( Stream stream, HashAlgorithm hasher )
        {
            Byte[] hashCode = hasher.ComputeHash( stream );
            StringBuilder hashString = new StringBuilder( BitConverter.ToString( hashCode) );
            hashString.Replace( "-", "" );
            
            return hashString;
        }

        //--------------------------------------------------------------------
        // Search for a string in a stream without buffering it.
        // Returns pos. of first character, not of first non-found character
        // Returns -1 if invalid input or string not found.
        //--------------------------------------------------------------------
        private static long FindStringInStream( System.IO.Stream stream, System.Text.Encoding encoding, string str )
        {
            if( str.Length == 0 )
                return -1;
            
            byte[] strBytes = encoding.GetBytes( str );
            int nextStrToMatch = 0;
            long lastFirstMatched = -1;

            while( stream.Position < stream.Length )
            {
                // Byte-level matching from the current position. After a partial match it restarts
                // one byte past where that match began, so overlapping prefixes are still found.
                if( strBytes[nextStrToMatch] == stream.ReadByte() )
                {
                    if( nextStrToMatch == 0 )
                        lastFirstMatched = stream.Position - 1;
                    if( nextStrToMatch == strBytes.Length - 1 )
                        return lastFirstMatched;
                    nextStrToMatch++;
                }
                else if( 0 < nextStrToMatch )
                { 
                    // reset
                    // read until we find first character again, 
                    // to cover borderline case where it appears twice in a row.
                    nextStrToMatch = 0;
                    stream.Position = lastFirstMatched + 1;
                }
            }
            return -1;
        }


        private System.Text.Encoding m_encoding;
        private HashAlgorithm        m_hasher;
        private long                 m_hashPosition;
        private string               m_hashAttrName;

        private bool               m_firstElementDone;

        // There is a trade-off between the speed of the algorithm and its security.
        // These are: MD5, SHA1, SHA256, SHA384, SHA512
        private static Type HasherType = typeof( SHA512Managed );

        // Default encoding in XML. The other legal values are
        //     Encoding.BigEndianUnicode
        //     Encoding.Unicode
        //     Encoding.Ascii (which is free of null-byte symbols)
        private static Encoding DefaultEncoding = System.Text.Encoding.UTF8;
    }
}
