using System.ComponentModel;
using System;

namespace Util.Inspection;

/// <summary>Provides an object based editor for a variety of datatypes</summary>
public interface IEditor : IInspectorMember, IDisposable
{
    /// <summary>The value of this editor is changing</summary>
    event EventHandler<IEditable>? Changing;

    /// <summary>The value of this editor has changed</summary>
    event EventHandler<IEditable>? Changed;

    /// <summary>
    /// Requests that the inspector be refreshed.
    /// </summary>
    event EventHandler? RequestRefreshInspector;

    /// <summary>Gets or sets whether the editor is in read-only mode</summary>
    bool IsReadOnly { get; set; }

    /// <summary>Gets whether the editor can be written</summary>
    bool CanWrite => !IsReadOnly;

    /// <summary>Gets or sets the sort key to control relative order. This is mapped from InspectorSortKeyAttribute.</summary>
    int InspectorSortOrder { get; set; }

    /// <summary>Gets or sets the inspector name</summary>
    string? DisplayName { get; set; }

    /// <summary>An optional description to be used as the the Tooltip</summary>
    string? ToolTip { get; set; }

    /// <summary>If true, validation must be performed manually with Validate()</summary>
    bool ValidateManually { get; set; }

    /// <summary>Performs validation of the editor's value</summary>
    void Validate();

    /// <summary>Gets whether this editor is valid. This is checked after a Validate() call.</summary>
    bool IsValid { get; }
}
