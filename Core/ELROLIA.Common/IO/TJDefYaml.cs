namespace ELROLIA.Common.IO;

/// <summary>
/// The test-jig definition an ID pico stores as YAML, kept as the mapping it is so that reading
/// and writing it back loses no key.
/// </summary>
public class TJDefYaml : Dictionary<string, object>
{
}
