/*
 * Maps integer ids to strings stored in an embedded manifest resource and caches each result. The
 * first lookup opens the resource and reads a header that gives either one shared key or a rule
 * for per-record key lengths. Each id, XORed with a constant, becomes a record's stream position.
 * The record's bytes pass through ByteScrambler and, if the assembly has a public key token, a
 * token mix before they become a string. All work runs under a lock on the cache. After 109
 * entries the stream and keys are released, and a later miss reopens them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

internal static class StringTable
{
    static BinaryReader _stream;
    static byte[] _encryptionKey;
    static short _fileNameLength;
    static bool _isPartial;
    static byte[] _publicToken;
    /// <summary>
    /// Results keyed by id; the count reaching 109 is what releases the stream.
    /// </summary>
    static readonly Dictionary<int, string> _strings = new Dictionary<int, string>(109);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string LookupString(int valueToDecrypt)
    {
        // The lock also guards the shared reader, since every lookup moves its position and reads
        // from it.
        lock (_strings)
        {
            string value;

            // Have we already fetched and decrypted this resource?
            if (_strings.TryGetValue(valueToDecrypt, out value))
            {
                return value;
            }

            // Have we got a stream of decryption data yet?
            if (_stream == null)
            {
                var executingAssembly = Assembly.GetExecutingAssembly();
                var callingAssembly = Assembly.GetCallingAssembly();

                _isPartial = false;

                _stream = new BinaryReader(executingAssembly.GetManifestResourceStream("\u200B\u2006\u2007\u2001\u2002\u2005\u2005\u2008\u2002"));

                // A nonzero value is the length of a shared key read next; zero means the next
                // int16 sets the per-record key length instead.
                var data = (short)(_stream.ReadInt16() ^ -21368);

                if (data == 0)
                {
                    _fileNameLength = (short)(_stream.ReadInt16() ^ 16276);
                }
                else
                {
                    _encryptionKey = _stream.ReadBytes((int)data);
                }

                // The calling assembly is replaced by the executing one, so the token always comes
                // from this assembly.
                callingAssembly = executingAssembly;
                var name = callingAssembly.GetName();

                _publicToken = name.GetPublicKeyToken();

                // The returned key is 0-length rather than null for no key 
				// so set to null to avoid this test later.
                if (_publicToken != null && _publicToken.Length == 0)
                {
                    _publicToken = null;
                }

            }

            // Ids are not positions: the XOR gives the byte position where this id's record
            // starts.
            int offset = valueToDecrypt ^ 1819449082;

            // This will move the file position to the start of the string record
            _stream.BaseStream.Position = offset;

            byte[] encryptionKey;

            if (_encryptionKey != null)
            {
                encryptionKey = _encryptionKey;
            }
            else
            {
                short dataLength;

                // A value of -1 means each record begins with its own int16 key length, XORed with
                // the offset. Any other value is a fixed length for every record, and 0 means no
                // key.
                if (_fileNameLength == -1)
                {
                    dataLength = (short)(_stream.ReadInt16() ^ 7072 ^ offset);
                }
                else
                {
                    dataLength = _fileNameLength;
                }

                if (dataLength == 0)
                {
                    encryptionKey = null;
                }
                else
                {
                    encryptionKey = _stream.ReadBytes((int)dataLength);
                }
            }

            Int32 length = _stream.ReadInt32() ^ offset ^ 997249323;

            // The top bit flags records stored as one byte per char; if it is clear, the bytes are
            // read as UTF-16. The bit is cleared before the length is used.
            bool stringOutput = ((length & (unchecked((int)0x80000000))) != 0);

            if (stringOutput)
            {
                length = length & 0x7fffffff;
            }

            var data2 = ByteScrambler.ScrambleBytes(encryptionKey, _stream.ReadBytes(length));

            // _isPartial is set false above, so this runs exactly when the token is non-empty.
            // Each byte is XORed with token[i mod 8] rotated left by 3 bits, so 0x81 becomes 0x0C.
            if (((_publicToken != null) ^ _isPartial))
            {
                // Apply Matching bit twiddling on the data to unscramble it
                for (int i = 0; i < length; i++)
                {
                    var key = _publicToken[i & 7];
                    key = (byte)((key << 3) | ((key >> 5) & 0x07));

                    data2[i] = (byte)(data2[i] ^ key);
                }
            }

            if ((stringOutput) && (!_isPartial))
            {
                var charData = new char[length];
                for (int i = 0; i < length; i++)
                {
                    charData[i] = (char)data2[i];
                }

                value = new string(charData);
            }
            else
            {
                // The length counts bytes, so a UTF-16 record of n characters has a length of 2n.
                value = System.Text.Encoding.Unicode.GetString(data2, 0, data2.Length);
            }

            if (_isPartial)
            {
                value = (((valueToDecrypt + length) ^ 936568)).ToString("X");
            }

            value = String.Intern(value);

            // No duplicate id can reach this Add, because cached ids return early and the lock
            // keeps other callers out.
            _strings.Add(valueToDecrypt, value);

            // A later uncached id finds _stream null and reopens the resource, reading the header
            // again.
            if (_strings.Count == 109)
            {
                _stream.Close();
                _stream = null;
                _publicToken = null;
                _encryptionKey = null;
            }

            return value;
        }
    }
}
