// Stand-ins for the game's third-party plug-ins: the anti-cheat ObscuredInt (holds the value, no
// encoding), the obfuscator's DisableObfuscation attribute (marker only), and SevenZip.LZMA, which
// hands the unpacking of .lzma data (5 property bytes, 8-byte little-endian size, data) on to the
// SharpCompress package.
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        private readonly int _value;
        private ObscuredInt(int value) { _value = value; }
        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value._value; }
    }
}

namespace Beebyte.Obfuscator
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Field)]
    public class DisableObfuscation : Attribute
    {
        public bool ExcludeParameters { get; set; }
    }
}

namespace SevenZip
{
    public static class LZMA
    {
        /// <summary>Unpacks .lzma data to the file at path; throws on data it can't unpack.</summary>
        public static void DeCompress(byte[] data, string path)
        {
            if (data == null || data.Length < 13) throw new InvalidDataException("Not LZMA data");
            byte[] properties = new byte[5];
            Array.Copy(data, properties, 5);
            long size = BitConverter.ToInt64(data, 5);
            if (size < 0 || size > 1L << 32) throw new InvalidDataException("Bad LZMA size " + size);
            using (var input = new MemoryStream(data, 13, data.Length - 13))
            using (var lzma = new LzmaStream(properties, input, data.Length - 13, size))
            using (var output = new MemoryStream())
            {
                lzma.CopyTo(output);
                if (output.Length != size) throw new InvalidDataException("LZMA data ends early");
                File.WriteAllBytes(path, output.ToArray());
            }
        }
    }
}
