/*
 * Holds a fixed table of hardware definitions keyed by an integer, each pairing a letter
 * identifier and a product-data value with software IDs for two CPUs, plus a plain class shaped
 * for reading the same kind of definitions from YAML.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Util;
using Util.Versioning;
using YamlDotNet.Serialization.NamingConventions;

namespace Serial.Data.Old
{
    public static class FirmwareDataHelper
    {
        /// <summary>
        /// A public mutable static field, so entries can be added or replaced at run time; lookups
        /// go by the dictionary key, which is stored apart from ProdDataValue and is not the same
        /// number in every entry (key 21 holds 25).
        /// </summary>
        public static Dictionary<int, HardwareDefinition> HardwareDefinitions = new Dictionary<int, HardwareDefinition>() {
                        { 5, new HardwareDefinition("C", 5, "002-001", "002-002") },
                        { 6, new HardwareDefinition("D", 6, "002-006", "002-002") },
                        { 10, new HardwareDefinition("E", 10, "002-008", "002-009") },
                        { 11, new HardwareDefinition("F", 11, "002-008", "002-009") },
                        { 12, new HardwareDefinition("G", 12, "002-008", "002-009") },
                        { 13, new HardwareDefinition("H", 13, "002-008", "002-009") },
                        { 14, new HardwareDefinition("H04", 14, "002-008", "002-009") },
                        { 20, new HardwareDefinition("I", 20, "002-010", "002-011") },
                        { 21, new HardwareDefinition("J", 25, "002-012", "002-013") },
                        { 22, new HardwareDefinition("K", 26, "002-012", "002-013") },

                    };
    }

    public class HardwareDefinition
    {
        public string Identifier { get; }
        public int ProdDataValue { get; }
        public JTSoftwareId CPU1SoftwareID { get; }
        public JTSoftwareId CPU2SoftwareID { get; }
        /// <summary>
        /// Built fresh on each read and identical for every definition, unlike the two CPU IDs that
        /// come from the constructor.
        /// </summary>
        public JTSoftwareId MemoryCardSoftwareID => new JTSoftwareId(2, 3);

        public HardwareDefinition(string identifier, int prodDataValue, string swidCPU1, string swidCPU2)
        {
            Identifier = identifier;
            ProdDataValue = prodDataValue;
            // The CPU strings are parsed into software IDs once, at construction.
            CPU1SoftwareID = new JTSoftwareId(swidCPU1);
            CPU2SoftwareID = new JTSoftwareId(swidCPU2);
        }

    }

    /// <summary>
    /// Property names are lowercase to match the document keys; the Required attributes only take
    /// effect when a DataAnnotations validator checks the object.
    /// </summary>
    public class YamlHwDefDoc
    {
        [Required]
        public List<YamlHwDef> hardwares { get; set; } = new List<YamlHwDef>();
        public class YamlHwDef
        {
            [Required]
            public string name { get; set; } = "";
            [Required]
            public int id { get; set; }
            [Required]
            public string cpu1 { get; set; }
            [Required]
            public string cpu2 { get; set; }
        }
    }

}
