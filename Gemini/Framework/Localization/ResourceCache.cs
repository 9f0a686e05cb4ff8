/*
 * Finds localized strings for types, properties, enum values and commands. It maps each type to a
 * ResourceManager for the convention resources of its namespace. GetResourceManagerForType does
 * that mapping and caches the outcome per assembly and namespace, a null included; every other
 * lookup goes through it. Each lookup builds a resource key from a prefix and the member's name,
 * and ResourceKeyAttribute can override property keys. A missing resource file or entry yields
 * null, except that GetEnumName falls back to the value's text and GetCommandText to the command
 * name.
 */
using Util.Shared;
using ELROLIA.Common;
using Util.Exceptions;
using Gemini.Framework.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Gemini.Framework.Localization
{
    public class ResourceCache
    {
        /// <summary>
        /// The only instance, since the constructor is private. Its suffix names both the marker
        /// type Resources_Convention and the resource base name ending in Resources.Convention.
        /// </summary>
        public static readonly ResourceCache Global = new ResourceCache("Convention");

        private readonly string _resourceAssemblySuffix;
        /// <summary>
        /// Keyed by assembly and namespace rather than by type, so all types in one namespace share
        /// one lookup. A null namespace is a key of its own.
        /// </summary>
        private readonly Dictionary<(Assembly, string?), ResourceManager?> _resourceManagers
            = new Dictionary<(Assembly, string?), ResourceManager?>();

        private ResourceCache(
            string resourceAssemblySuffix)
        {
            _resourceAssemblySuffix = resourceAssemblySuffix;
        }

        public ResourceManager? GetResourceManagerForProperty(
            PropertyDescriptor property)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property), "[NullGuard] property is null.");
            }

            return GetResourceManagerForType(property.ComponentType);
        }

        /// <summary>
        /// Several namespaces build into one assembly (Core), so a type reads the convention resources of
        /// its own: "Root.Properties.Resources.Convention" for the longest Root that starts its
        /// namespace and has a "Root.Properties.Resources_Convention" type, else the assembly's own.
        /// </summary>
        public ResourceManager? GetResourceManagerForType(
            Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type), "[NullGuard] type is null.");
            }

            var assembly = type.Assembly;
            // A cached null means the namespace has no resources, so it is not looked up again.
            if (_resourceManagers.TryGetValue((assembly, type.Namespace), out var cached))
                return cached;

            // Example: for namespace Core.Editors.Mesh, marker types in Core.Properties and
            // Core.Editors.Properties give roots Core and Core.Editors. Both match, and the longer
            // one is chosen. Appending a dot to both sides keeps a root Core.Edit from matching
            // Core.Editors. A type with no namespace matches no root and falls back to the
            // assembly name.
            var root = assembly.DefinedTypes
                .Where(t => t.Name == "Resources_" + _resourceAssemblySuffix && t.Namespace?.EndsWith(".Properties") == true)
                .Select(t => t.Namespace![..^".Properties".Length])
                .Where(p => (type.Namespace + ".").StartsWith(p + ".", StringComparison.Ordinal))
                .MaxBy(p => p.Length) ?? assembly.GetName().Name;
            var baseName = root + ".Properties.Resources." + _resourceAssemblySuffix;

            // A ResourceManager is created only when the assembly embeds that .resources stream,
            // so GetString is never called on a manager without a resource file.
            return _resourceManagers[(assembly, type.Namespace)] = assembly.GetManifestResourceNames().Contains(baseName + ".resources")
                ? new ResourceManager(baseName, assembly)
                : null;
        }

        public string? GetTypeDisplayName(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type), "[NullGuard] type is null.");
            }

            // Tries Type_ plus the type name first. For an enum named Axis with no Type_Axis
            // entry, it then tries Enum_Axis.
            var resourceName = "Type_" + type.Name;
            var displayName = GetResourceManagerForType(type)?.GetString(resourceName);

            if (displayName == null && type.IsEnum)
            {
                resourceName = "Enum_" + type.Name;
                displayName = GetResourceManagerForType(type)?.GetString(resourceName);
            }

            return displayName;
        }

        public string? GetPropertyDisplayName(
            PropertyDescriptor property)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property), "[NullGuard] property is null.");
            }

            // Resources come from the namespace of the descriptor's ComponentType, not from the
            // property's value type.
            var resourceManager = GetResourceManagerForProperty(property);
            if (resourceManager == null)
            {
                return null;
            }

            // An attribute whose DisplayNameResourceKey is null still falls back to the
            // conventional key, Prop_ plus the property name.
            var customResKeyAttr = property.Attributes.OfType<ResourceKeyAttribute>().FirstOrDefault();
            var resourceKey = customResKeyAttr?.DisplayNameResourceKey ?? "Prop_" + property.Name;

            return resourceManager.GetString(resourceKey);
        }

        public string? GetPropertyToolTip(
            PropertyDescriptor property)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property), "[NullGuard] property is null.");
            }

            var resourceManager = GetResourceManagerForProperty(property);
            if (resourceManager == null)
            {
                return null;
            }

            var customResKeyAttr = property.Attributes.OfType<ResourceKeyAttribute>().FirstOrDefault();
            // For a property named Speed, the default key is Prop_Speed_ToolTip.
            var resourceKey = customResKeyAttr?.ToolTipResourceKey ?? "Prop_" + property.Name + "_ToolTip";

            return resourceManager.GetString(resourceKey);
        }

        public string? GetEnumName<TEnum>(TEnum enumValue)
            where TEnum : struct, Enum
        {
            // Boxes the value so both overloads share one lookup.
            return GetEnumName((object)enumValue, typeof(TEnum));
        }

        public string? GetEnumName(object enumValue, Type enumType)
        {
            if (enumValue == null)
            {
                throw new ArgumentNullException(nameof(enumValue), "[NullGuard] enumValue is null.");
            }

            if (enumType == null)
            {
                throw new ArgumentNullException(nameof(enumType), "[NullGuard] enumType is null.");
            }

            var resourceManager = GetResourceManagerForType(enumType);
            if (resourceManager == null)
            {
                return enumValue.ToString();
            }

            // Enum.GetName gives null for a value with no name of its own, such as an unnamed flag
            // combination, and that case falls back to the value's text.
            var enumValueName = Enum.GetName(enumType, enumValue);
            if (enumValueName == null)
                return enumValue.ToString();

            // For value X of enum Axis, the key is Enum_Axis_X. A blank or missing entry falls
            // back to the text X.
            var resourceKey = "Enum_" + enumType.Name + "_" + enumValueName;

            var resourceValue = resourceManager.GetString(resourceKey);

            return string.IsNullOrWhiteSpace(resourceValue)
                        ? enumValue.ToString()
                        : resourceValue;
        }

        public string GetCommandText(CommandDefinition command)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command), "[NullGuard] command is null.");
            }

            // Uses the concrete command definition type, so each command is localized from the
            // resources of its own namespace.
            var resourceManager = GetResourceManagerForType(command.GetType());
            // For a command named File.Open, the key is Command_File_Open. Without that resource,
            // the command's own name is returned.
            var resourceKey = "Command_" + command.Name.Replace('.', '_');

            var value = resourceManager?.GetString(resourceKey);

            return value ?? command.Name ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String Gemini.Framework.Localization.ResourceCache::GetCommandText(Gemini.Framework.Commands.CommandDefinition)' is null.");
        }

        public string? GetCommandTooltip(CommandDefinition command)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command), "[NullGuard] command is null.");
            }

            var resourceManager = GetResourceManagerForType(command.GetType());
            // For "File.Open" the key is "Command_File_Open_ToolTip"; the result is null if it is
            // missing.
            var resourceKey = "Command_" + command.Name.Replace('.', '_') + "_ToolTip";

            return resourceManager?.GetString(resourceKey);
        }

        public string? GetStringIcon(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type), "[NullGuard] type is null.");
            }

            var resourceManager = GetResourceManagerForType(type);
            if (resourceManager == null)
            {
                return null;
            }

            // For a type named Mesh, the key is Icon_text_Mesh. Null is returned when no resources
            // or no entry exist.
            var iconResKey = "Icon_text_" + type.Name;

            return resourceManager.GetString(iconResKey);
        }
    }
}
