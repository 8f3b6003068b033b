// Stand-in for the game server's script update actions: the script version it offers
// (codeVersion) and the script file itself (GET /scripts/ScriptsData.lzma, packed from
// ScriptsData.dat in the data folder; GET /scripts/ScriptsData.dat gives that file as it is).
using System;
using System.IO;
using System.Net;
using LitJson;
using SharpCompress.Compressors.LZMA;

namespace GameServer
{
    public partial class Server
    {
        [Action("codeVersion")]
        private JsonData CodeVersion(Request request)
        {
            return Array(Int("codeVersion"));
        }

        /// <summary>Answers a GET for a script file; anything else is not found.</summary>
        private void ServeFile(HttpListenerContext context, string path)
        {
            byte[] bytes = null;
            string source = Path.Combine(_dataDir, "ScriptsData.dat");
            if (File.Exists(source) && path == "scripts/ScriptsData.lzma")
            {
                bytes = Pack(File.ReadAllBytes(source));
            }
            else if (File.Exists(source) && path == "scripts/ScriptsData.dat")
            {
                bytes = File.ReadAllBytes(source);
            }
            Console.WriteLine("[Server] GET " + path + " -> " + (bytes == null ? "404" : bytes.Length + " bytes"));
            context.Response.StatusCode = bytes == null ? 404 : 200;
            context.Response.ContentType = "application/octet-stream";
            if (bytes != null)
            {
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }

        /// <summary>The .lzma format: 5 property bytes, the size as 8 little-endian bytes, the data.</summary>
        private static byte[] Pack(byte[] data)
        {
            var body = new MemoryStream();
            byte[] properties;
            using (var lzma = new LzmaStream(new LzmaEncoderProperties(), false, body))
            {
                properties = lzma.Properties;
                lzma.Write(data, 0, data.Length);
            }
            var packed = new MemoryStream();
            packed.Write(properties, 0, properties.Length);
            packed.Write(BitConverter.GetBytes((long)data.Length), 0, 8);
            byte[] compressed = body.ToArray();
            packed.Write(compressed, 0, compressed.Length);
            return packed.ToArray();
        }
    }
}
