/*
 * Plain data holder that pairs a type and a theme key with an optional icon URI; Source is the
 * only member whose getter may return null.
 */
using NullGuard;
using Protos.GarviZa;
using System;
using System.Reflection;
using System.Windows.Media.Effects;
using Assembly = System.Reflection.Assembly;

// ReSharper disable CheckNamespace

namespace GarviZa.Modules.Toolbox
{
    public class IconDefinition
    {
        public Type                          Type     { get; set; }
        public GarviZaThemeKey ThemeKey { get; set; }
        public Uri?                          Source    { [return: AllowNull] get; set; }
    }
}
