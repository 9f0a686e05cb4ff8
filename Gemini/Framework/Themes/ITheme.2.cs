/*
 * A theme, made up of a display name, a lookup key and the resource URIs it supplies, all
 * non-null.
 */
using System;
using System.Collections.Generic;
using elrolia.Util.Annotations;

namespace Gemini.Framework.Themes
{
    public interface ITheme
    {
        [NotNull]
        string DisplayName { get; }
        [NotNull]
        string Key { get; }
        [NotNull]
        IEnumerable<Uri> Resources { get; }
    }
}
