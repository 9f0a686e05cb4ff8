/*
 * A theme identified by key and display name, backed by resource URIs.
 */
using System;
using System.Collections.Generic;

namespace Gemini.Framework.Themes;

public interface ITheme
{
    string DisplayName { get; }
    string Key { get; }
    IEnumerable<Uri> Resources { get; }
}
