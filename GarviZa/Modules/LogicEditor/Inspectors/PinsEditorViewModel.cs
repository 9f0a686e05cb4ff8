/*
 * Inspector editor for a node's pin collection. It offers a list editor for picking the
 * collection's configuration mode and keeps one PinInspectorViewModel for each pin in the
 * collection. When the collection's mode changes, the pin inspectors are matched against the
 * current pins, and the pin view models of the project's input and output blocks are refreshed.
 * Change notifications from the mode editor go out through this editor's own Changing/Changed,
 * which are also exposed as RaiseChangingExt/RaiseChangedExt. Free pin numbers are recomputed from
 * the node's used pins at construction and on OnInspectorChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Gemini.Framework.Inspector;
using Gemini.Framework.Inspector.Inspectors;
using Gemini.Framework.Localization;
using Protos.GarviZa;
using GarviZa.Data;
using GarviZa.Data.Logic.Blocks;
using GarviZa.Modules.LogicEditor.Views.Blocks;
using GarviZa.Modules.ProjectManager;
using Util;
using Util.Inspection;

namespace GarviZa.Modules.LogicEditor.Inspectors;

public class PinsEditorViewModel : EditorBase, IUnlabeledInspectorMember
{
    #region Fields

    private readonly ProjectViewModel _project;
    private readonly IPinCollection _pinCollection;

    #endregion

    public PinsEditorViewModel(ProjectViewModel project, Node node, IPinCollection pinCollection)
    {
        _project = project;
        _pinCollection = pinCollection;
        Node = node;

        PinCollectionModeListEditor = new ListEditorViewModel<PinConfigurationMode>(
            Inspection.GetPropertyDescriptor(pinCollection, nameof(IPinCollection.Mode)))
        {
            CanSearch = false
        };
        // Each possible configuration becomes one item; a missing display name falls back to the
        // localized enum name of its mode.
        PinCollectionModeListEditor.Items.AddRange(
            pinCollection.PossibleConfigurations.Select(m => new ListEditorItem
            {
                DisplayName = m.DisplayName ?? ResourceCache.Global.GetEnumName(m.Mode),
                Value = m.Mode
            }));

        PinCollectionModeListEditor.Changing += OnEditorChanging;
        PinCollectionModeListEditor.Changed += OnEditorChanged;
        // Removed again in Dispose, so the pin collection does not keep refreshing a disposed
        // editor.
        pinCollection.ModeChanged += PinCollectionOnModeChanged;

        // Pins is still empty here, so this creates an inspector for every pin in the collection.
        RefreshPinInspectors();

        UpdateAvailablePins();
    }

    #region Properties

    public Node Node { get; }
    /// <summary>
    /// Pin numbers of every pin on the node's pin-bearing blocks; duplicates and zeros are kept.
    /// </summary>
    public IEnumerable<int> OccupiedPins => Node.Blocks.OfType<IHavePins>().SelectMany(p => p.Pins).Select(p => p.PinNumber);
    public IObservableCollection<PinInspectorViewModel> Pins { get; } = new BindableCollection<PinInspectorViewModel>();
    public ListEditorViewModel<PinConfigurationMode> PinCollectionModeListEditor { get; }
    /// <summary>
    /// The selector is editable only when more than one configuration is offered.
    /// </summary>
    public bool CanChangeMode => PinCollectionModeListEditor.Items.Count > 1;

    #endregion

    #region Event handling

    private void OnEditorChanging(object? sender, IEditable e) => RaiseChangingExt(e);

    private void OnEditorChanged(object? sender, IEditable e) => RaiseChangedExt(e);

    private void PinCollectionOnModeChanged(object? sender, EventArgs e)
    {
        RefreshPinInspectors();
    }

    #endregion

    private void RefreshPinInspectors()
    {
        // Remove pin inspectors that are no longer present in the pin collection
        var pinsToRemove = Pins.Where(p => !_pinCollection.Pins.Contains(p.Pin)).ToList();
        foreach (var pin in pinsToRemove)
            pin.Dispose();
        // Inspectors are disposed before they leave Pins.
        Pins.RemoveRange(pinsToRemove);

        // Add new pin inspectors for pins that are not yet present in the inspector view models
        foreach (var pinModel in _pinCollection.Pins.Where(p => Pins.All(vm => vm.Pin != p)))
            Pins.Add(new PinInspectorViewModel(this, pinModel));

        // This covers every input and output block in the project, not just this node's blocks.
        foreach (var block in _project.BlockViewModels.OfType<IInputBlockViewModel>()
                                      .SelectMany(b => b.PinViewModels))
            block.Refresh();

        foreach (var block in _project.BlockViewModels.OfType<IOutputBlockViewModel>()
                                      .SelectMany(b => b.PinViewModels))
            block.Refresh();
    }

    #region Methods

    public override void Dispose()
    {
        base.Dispose();

        _pinCollection.ModeChanged -= PinCollectionOnModeChanged;
        PinCollectionModeListEditor.Changing -= OnEditorChanging;
        PinCollectionModeListEditor.Changed -= OnEditorChanged;
        PinCollectionModeListEditor.Dispose();

        foreach (var pin in Pins)
            pin.Dispose();
    }

    public override void OnInspectorChanged()
    {
        UpdateAvailablePins();
    }

    public void RaiseChangingExt(IEditable editable) => RaiseChanging(editable);

    public void RaiseChangedExt(IEditable editable) => RaiseChanged(editable);

    public void UpdateAvailablePins()
    {
        // Zero is dropped, so it never counts as taken; occupied numbers 0, 3, 3 become the list
        // [3, 3].
        var occupiedPins = OccupiedPins.Where(i => i != 0).ToList();
        foreach (var pin in Pins)
            pin.UpdateAvailablePins(occupiedPins);
    }

    #endregion
}
