/*
 * Holds a YAML document of nodes, emulations and parameters. UpdateSha1 clears the stored hash
 * field, serializes the document into memory through WriteToStream, hashes those bytes and stores
 * the hash string back in Parameters.
 */
namespace Util.c2;

using System.Collections.Generic;
using NullGuard;
using Serialization.Yaml;
using YamlDotNet.Serialization;


[NullGuard(ValidationFlags.All)]
public class Ssplog2Yaml_Doc
{
  public List< Ssplog2Yaml_Node > Nodes { get; set; } = new List< Ssplog2Yaml_Node >();

  [YamlMember( Alias = "emulations", ApplyNamingConventions = false)]
  public Emulations Emulations { get; set; } = new Emulations();

  [YamlMember( Alias = "parameters", ApplyNamingConventions = false)]
  public Ssplog2Yaml_Parameters Parameters { get; set; } = new Ssplog2Yaml_Parameters();

  public Sha1 UpdateSha1()
  {
    // Nullify
    Parameters.UserSecretMagic20Bytes = null;

    // Calculate
    Sha1 currentSha1;
    // Because the hash field is cleared first, the previous hash stays out of the hashed text, so
    // repeated calls on an unchanged document produce the same value.
    using ( MemoryStream ms = new MemoryStream() )
    {
      WriteToStream( ms );
      ms.Seek( 0, SeekOrigin.Begin );
      currentSha1 = Sha1.CalculateSha1( ms );

      // Update
      Parameters.UserSecretMagic20Bytes = currentSha1.ToString();
    }

    return currentSha1;
  }

  public void WriteToStream( Stream stream )
  {
    // leaveOpen lets the caller keep using the stream, as UpdateSha1 does when it rewinds and
    // hashes it. Flush pushes the writer's buffered text into the stream.
    var writer = new StreamWriter( stream, leaveOpen: true );
    YamlHelpers.Serializer.Serialize( writer, this );
    writer.Flush();
  }
}


public class Ssplog2Yaml_Parameters
{
  [YamlMember(Alias = "slottime_ms", ApplyNamingConventions = false)]
  public int SlotTimeMs { get; set; }

  [YamlMember(Alias = "silent_slottime_ms", ApplyNamingConventions = false)]
  public int SilentSlotTimeMs { get; set; }

  [YamlMember(Alias = "user_secret_magic_20bytes", ApplyNamingConventions = false)]
  public string? UserSecretMagic20Bytes { get; set; }

  [YamlMember(Alias = "radio_packet_type", ApplyNamingConventions = false)]
  public string RadioPacketType { get; set; } = "normal";
}
