/*
 * Packs named JSON objects into an in-memory zip archive, one entry per key named after the key
 * plus .json, and returns the archive bytes.
 */
using System.IO.Compression;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Aura.Common.Extensions
{
    public static class JsonObjectExtensions
    {
        public static byte[] SerializeAndCompress(this Dictionary<string, JsonObject> items)
        {
            using var memoryStream = new MemoryStream();
            // leaveOpen is true and the archive is disposed before ToArray, because the zip
            // directory is only written on dispose and the stream must still be readable
            // afterwards.
            using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
            {
                foreach (var item in items)
                {
                    var json = JsonSerializer.Serialize(item.Value);
                    using var sw = new StreamWriter(archive.CreateEntry(item.Key + ".json").Open());
                    sw.Write(json);
                }
            }
            return memoryStream.ToArray();
        }
    }
}
