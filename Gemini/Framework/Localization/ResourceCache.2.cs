/*
 * Resolves localized texts for types, properties, enum values, commands and icon strings through
 * one ResourceManager per assembly. For each assembly it looks for a type named after the assembly
 * plus ".Properties.Resources_" and the suffix, and if one exists creates a ResourceManager on a
 * base name ending ".Properties.Resources." plus the suffix. The outcome, including null for
 * assemblies without that type, is cached, so the type search runs once per assembly. Each lookup
 * builds its resource key from a fixed prefix and type, property or command names. The constructor
 * is private, so Global is the only instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;
using Gemini.Framework.Commands;
using Util;
using Util.Exceptions;
using Util.Shared;

namespace Gemini.Framework.Localization
{
    public class ResourceCache
    {
        public static readonly ResourceCache Global = new ResourceCache("Convention");

        private readonly string _resourceAssemblySuffix;
        /// <summary>
        /// Null values record assemblies already checked and found without a resource type.
        /// </summary>
        private readonly Dictionary<Assembly, ResourceManager> _resourceManagers = new Dictionary<Assembly, ResourceManager>();

        private ResourceCache(string resourceAssemblySuffix)
        {
            _resourceAssemblySuffix = resourceAssemblySuffix;
        }

        public ResourceManager? GetResourceManagerForProperty(PropertyDescriptor property)
        {
            Guard.NotNull(property, nameof(property));

            return GetResourceManagerForAssembly(property.ComponentType.Assembly);
        }

        public ResourceManager? GetResourceManagerForAssembly(Assembly assembly)
        {
            Guard.NotNull(assembly, nameof(assembly));

            // ContainsKey rather than a null check lets a cached null return at once without
            // rescanning DefinedTypes.
            if (_resourceManagers.ContainsKey(assembly))
                return _resourceManagers[assembly];

            var name = assembly.GetName();
            // For assembly Demo with suffix "Convention", the type sought is
            // Demo.Properties.Resources_Convention, while resources are read under base name
            // Demo.Properties.Resources.Convention; the type's presence alone decides whether a
            // manager is created.
            var resourceManagerTypeName = name.Name + ".Properties.Resources_" + _resourceAssemblySuffix;
            var resourceManagerType = assembly.DefinedTypes.FirstOrDefault(t => t.FullName == resourceManagerTypeName);
            if (resourceManagerType != null)
            {
                var resourceManagerBaseName = name.Name + ".Properties.Resources." + _resourceAssemblySuffix;
                var resourceManager = new ResourceManager(resourceManagerBaseName, assembly);
                _resourceManagers[assembly] = resourceManager;
            }
            else
            {
                _resourceManagers[assembly] = null;
            }

            return _resourceManagers[assembly];
        }

        public string? GetTypeDisplayName(Type type)
        {
            Guard.NotNull(type, nameof(type));

            // Tries "Type_" plus the type name first; for enums "Enum_" plus the name is tried
            // next, and null results when neither exists or there is no manager.
            var result = GetResourceManagerForAssembly(type.Assembly)?.GetString("Type_" + type.Name);
            if (result == null && type.IsEnum)
            {
                result = GetResourceManagerForAssembly(type.Assembly)?.GetString("Enum_" + type.Name);
            }
            return result;
        }

        public string? GetPropertyDisplayName(PropertyDescriptor property)
        {
            Guard.NotNull(property, nameof(property));

            var resourceManager = GetResourceManagerForProperty(property);
            if (resourceManager == null)
                return null;

            var resourceKeyAttribute = property.Attributes.OfType<ResourceKeyAttribute>().FirstOrDefault();
            // ResourceKeyAttribute can replace the key; with no attribute, or a null key on it,
            // property Width reads "Prop_Width".
            var displayNameResourceKey = resourceKeyAttribute?.DisplayNameResourceKey ?? "Prop_" + property.Name;

            return resourceManager.GetString(displayNameResourceKey);
        }

        public string? GetPropertyToolTip(PropertyDescriptor property)
        {
            Guard.NotNull(property, nameof(property));

            var resourceManager = GetResourceManagerForProperty(property);
            if (resourceManager == null)
                return null;

            var resourceKeyAttribute = property.Attributes.OfType<ResourceKeyAttribute>().FirstOrDefault();
            // Same scheme as the display name, with a "_ToolTip" ending: Width defaults to
            // "Prop_Width_ToolTip".
            var toolTipResourceKey = resourceKeyAttribute?.ToolTipResourceKey ?? "Prop_" + property.Name + "_ToolTip";

            return resourceManager.GetString(toolTipResourceKey);
        }

        public string? GetEnumName<TEnum>(TEnum enumValue)
            where TEnum : struct, Enum =>
            GetEnumName(enumValue, typeof(TEnum));

        public string? GetEnumName(object enumValue, Type enumType)
        {
            Guard.NotNull(enumValue, nameof(enumValue));
            Guard.NotNull(enumType, nameof(enumType));

            var resourceManager = GetResourceManagerForAssembly(enumType.Assembly);
            if (resourceManager == null)
                return enumValue.ToString();

            // Enum.GetName yields null for values not defined in the enum, such as combined flags,
            // which fall back to the value's text instead of building a bogus key.
            var persistedName = Enum.GetName(enumType, enumValue);
            if (persistedName == null)
                return enumValue.ToString();
            // Value Red of enum Color gives key "Enum_Color_Red"; an empty or whitespace resource
            // also falls back to the value's text.
            var resourceKey = "Enum_" + enumType.Name + "_" + persistedName;
            var localizedName = resourceManager.GetString(resourceKey);
            if (string.IsNullOrWhiteSpace(localizedName))
                return enumValue.ToString();

            return localizedName;
        }

        public string GetCommandText(CommandDefinition command)
        {
            Guard.NotNull(command, nameof(command));

            var resourceManager = GetResourceManagerForAssembly(command.GetType().Assembly);
            // Resources come from the assembly of the command's runtime type; dots become
            // underscores, so command "File.Open" reads "Command_File_Open" and falls back to the
            // command name itself.
            var resourceKey = "Command_" + command.Name.Replace('.', '_');
            return resourceManager?.GetString(resourceKey) ?? command.Name;
        }

        public string? GetCommandTooltip(CommandDefinition command)
        {
            Guard.NotNull(command, nameof(command));

            var resourceManager = GetResourceManagerForAssembly(command.GetType().Assembly);
            var resourceKey = "Command_" + command.Name.Replace('.', '_') + "_Tooltip";
            // Unlike the text, the tooltip has no fallback and is null when the manager or key is
            // missing.
            return resourceManager?.GetString(resourceKey);
        }

        public string? GetStringIcon(Type type)
        {
            Guard.NotNull(type, nameof(type));

            var resourceManager = GetResourceManagerForAssembly(type.Assembly);
            if (resourceManager == null)
                return null;
            // A type named Foo reads key "Icon_text_Foo", and null results when no manager exists.
            var resourceKey = "Icon_text_" + type.Name;
            return resourceManager.GetString(resourceKey);
        }
    }
}
