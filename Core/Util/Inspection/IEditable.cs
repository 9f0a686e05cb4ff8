/*
 * Contract for an editable, disposable value: Owner and Type describe it, Value reads and writes
 * it, and attributes, modifiers and validators accompany it.
 */
using System;
using System.Collections.Generic;

namespace Util.Inspection
{
    public interface IEditable : IDisposable
    {
        event EventHandler ValueChanged;

        object Owner { get; }
        Type Type { get; }

        object Value { get; set; }

        TAttribute GetAttribute<TAttribute>() where TAttribute : Attribute;

        IEnumerable<IEditorModifier> Modifiers { get; }
        IEnumerable<IValueValidator> Validators { get; }
    }
}
