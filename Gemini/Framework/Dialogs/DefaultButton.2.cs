/*
 * Builds a dialog button for one DefaultButtonType, labelled with its localized name or, when none
 * exists, the enum name.
 */
using System;
using Gemini.Framework.Localization;
using JetBrains.Annotations;

namespace Gemini.Framework.Dialogs;

public class DefaultButton : DialogButtonBase
{
    public DefaultButtonType DefaultButtonType { get; }

    public DefaultButton(DefaultButtonType defaultButtonType)
    {
        // None is rejected with an ArgumentException that carries no message.
        if (defaultButtonType == DefaultButtonType.None)
            throw new ArgumentException();
        this.DefaultButtonType = defaultButtonType;
        this.Text = ResourceCache.Global.GetEnumName(defaultButtonType) ?? defaultButtonType.ToString();
    }
}
