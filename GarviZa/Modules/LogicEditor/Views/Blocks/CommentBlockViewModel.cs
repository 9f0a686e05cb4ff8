/*
 * View model for a free-text comment block. It exposes the block's text, size and font size for
 * binding, and writes edits straight back into the CommentBlock model. Each setter returns early
 * when the value is unchanged, so a property change is raised only on a real change.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.ViewModels;
using ELROLIA.Common;

namespace GarviZa.Modules.LogicEditor.Views.Blocks;

public class CommentBlockViewModel : LogicBlockViewModel
{
    [NotNull]private readonly CommentBlock _block;
    /// <summary>
    /// Hides the base Block with the typed CommentBlock passed to the constructor.
    /// </summary>
    [NotNull]public new CommentBlock Block => _block;
    [NotNull]public String Text
    {
        get => Block.Text;
        set
        {
            // The comparison is ordinal, so a change that affects only case still counts as an
            // edit.
            if (string.Equals(Text, value, StringComparison.Ordinal)) { return; }
            Block.Text = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Text)));
        }
    }

    public Double TextSize
    {
        get
        {
            // Maps the stored size setting to a font size: Small 18, Medium 24, Large 32, Huge 36.
            // Any other value falls back to 24.
            return Block.TextSize switch
            {
                Protos.GarviZa.CommentBlockTextSize.Small => 18,
                Protos.GarviZa.CommentBlockTextSize.Medium => 24,
                Protos.GarviZa.CommentBlockTextSize.Large => 32,
                Protos.GarviZa.CommentBlockTextSize.Huge => 36,
                _ => 24,
            };
        }
    }

    public Double BlockWidth
    {
        get => Block.BlockWidth;
        set
        {
            // Exact double equality. Repeated drag steps that land on the same value, such as a
            // width clamped at 0, raise no notification.
            if (BlockWidth == value) { return; }
            Block.BlockWidth = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(BlockWidth)));
        }
    }

    public Double BlockHeight
    {
        get => Block.BlockHeight;
        set
        {
            if (BlockHeight == value) { return; }
            Block.BlockHeight = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(BlockHeight)));
        }
    }

    public CommentBlockViewModel([NotNull]CommentBlock block)
        : base(block)
    {
        ArgumentNullException.ThrowIfNull(block);

        _block = block;
    }
}
