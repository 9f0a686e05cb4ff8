#pragma warning disable CS8981
namespace ELROLIA.Common.Dsg.Generated._main;

/// <summary>
/// Source of versions for giving references in logs
/// </summary>
public enum REFERENCESRC : byte
{
    INTERNAL_VER = 0,
    FIX_FROM_SETTINGS = 1,
}
