/*
 * Root of an SL3 configuration, holding document parameters and a node list, serialized to YAML
 * through YamlHelpers.SnakeSerializer; UpdateSha1 hashes that YAML form.
 */
using ELROLIA.Common.Serialization;
using ELROLIA.Common.Util;
using Sha1 = Util.Sha1;

namespace ELROLIA.Common.Firmware.Sl3
{
    public class Sl3Doc
    {
        public Sl3DocParameters Parameters { get; set; } = new Sl3DocParameters();

        public List<Sl3Node> Nodes { get; } = new List<Sl3Node>();

        public void SaveToFile(string fileName)
        {
            using (Stream stream = File.Create(fileName))
            {
                WriteToStream(stream);
            }
        }

        public void WriteToStream(Stream stream)
        {
            // leaveOpen is true so the caller's stream stays usable, which UpdateSha1 needs to
            // rewind its MemoryStream; Flush is required because the writer is never disposed.
            StreamWriter writer = new StreamWriter(stream, null, -1, true);
            YamlHelpers.SnakeSerializer.Serialize(writer, this);
            writer.Flush();
        }

        public Sha1 UpdateSha1()
        {
            // The hash is cleared first so the hashed text never contains an earlier hash; the new
            // value is stored afterwards, so later serializations differ from the hashed text.
            this.Parameters.HashFromProject = null;
            using (MemoryStream ms = new MemoryStream())
            {
                this.WriteToStream(ms);
                ms.Seek(0, SeekOrigin.Begin);
                Sha1 hash = Sha1.CalculateSha1(ms);
                this.Parameters.HashFromProject = hash.ToString();
                return hash;
            }
        }

        public string ToYaml()
        {
            return YamlHelpers.SnakeSerializer.Serialize(this);
        }
    }
}
