/*
 * Holds emulation settings that YamlDotNet maps to and from YAML: a map of node input pins and a
 * map of named external emulations. Each emulation has a type string, inputs, parameters, and
 * outputs wrapped in a pin list. Collections start empty and their setters reject null, so a
 * missing key leaves an empty collection, not null.
 */
using YamlDotNet.Serialization;
using System.Collections.Generic;

namespace Util.c2
{
    [NullGuard.NullGuard(NullGuard.ValidationFlags.All)]
    public class Emulations
    {
        /// <summary>
        /// The getter throws InvalidOperationException if the backing field is null, and the setter
        /// throws ArgumentNullException, so a key given a null value makes deserialization fail
        /// instead of clearing the map.
        /// </summary>
        [YamlMember(Alias = "node_input_pins", ApplyNamingConventions = false)]
        public Dictionary<string, string> NodePins { get { return _nodePins ?? throw new System.InvalidOperationException(); } set { _nodePins = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        [YamlMember(Alias = "logics", ApplyNamingConventions = false)]
        public Dictionary<string, ExternalEmul> Logics { get { return _extL ?? throw new System.InvalidOperationException(); } set { _extL = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        Dictionary<string, string> _nodePins = new Dictionary<string, string>();
        Dictionary<string, ExternalEmul> _extL = new Dictionary<string, ExternalEmul>();
    }

    [NullGuard.NullGuard(NullGuard.ValidationFlags.All)]
    public class ExternalEmul
    {
        [YamlMember(Alias = "type")]
        public string? EmulType { get; set; }

        /// <summary>
        /// Inputs has no YamlMember alias, so its key follows the serializer's naming convention,
        /// while the other members use fixed aliases.
        /// </summary>
        public Dictionary<string, string> Inputs { get { return _inputs ?? throw new System.InvalidOperationException(); } set { _inputs = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        [YamlMember(Alias = "outputs")]
        public ExternalEmulPins Outputs { get { return _outputs ?? throw new System.InvalidOperationException(); } set { _outputs = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        [YamlMember(Alias = "params")]
        public Dictionary<string, string> Params { get { return _params ?? throw new System.InvalidOperationException(); } set { _params = value ?? throw new System.ArgumentNullException(nameof(value)); } }

        Dictionary<string, string> _inputs = new Dictionary<string, string>();
        ExternalEmulPins _outputs = new ExternalEmulPins();
        Dictionary<string, string> _params = new Dictionary<string, string>();
    }

    [NullGuard.NullGuard(NullGuard.ValidationFlags.All)]
    public class ExternalEmulPins
    {
        /// <summary>
        /// Outputs sit one level down: in YAML they are a mapping whose pin key holds the list, not
        /// a bare list.
        /// </summary>
        [YamlMember(Alias = "pin")]
        public List<string> Pin { get; set; } = new List<string>();
    }
}
