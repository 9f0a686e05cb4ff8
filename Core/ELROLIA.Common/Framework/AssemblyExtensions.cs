/*
 * Converts an assembly's informational version into a SemanticVersion, dropping build metadata
 * after the first '+', so "1.4.0+abc123" yields "1.4.0".
 */
using System.Reflection;
using ELROLIA.Common.Util;
using SemanticVersion = Util.SemanticVersion;

namespace ELROLIA.Common.Framework;

public static class AssemblyExtensions
{
    public static SemanticVersion GetSemanticVersion(this Assembly assembly)
    {
        return new SemanticVersion(GetInformationalVersion(assembly));
    }

    private static string GetInformationalVersion(Assembly assembly)
    {
        // The null-forgiving operator means an assembly without this attribute fails here with a
        // NullReferenceException.
        string version = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()!.InformationalVersion;

        // The version may contain a GIT hash as build metadata.
        if (version.Contains('+'))
        {
            version = version.Split('+').First();
        }

        return version;
    }
}
