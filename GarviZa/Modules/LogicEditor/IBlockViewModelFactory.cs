using GarviZa.Data.Logic;
using GarviZa.Modules.LogicEditor.ViewModels;

namespace GarviZa.Modules.LogicEditor;

/// <summary>
/// Creates <see cref="LogicBlockViewModel"/> instances from <see cref="LogicBlock"/> data.
/// </summary>
public interface IBlockViewModelFactory
{
    /// <summary>
    /// Loads the block type cache used when block view models are created.
    /// </summary>
    void LoadBlockTypesCache();
    LogicBlockViewModel CreateViewModelForBlock(LogicBlock block);
}
