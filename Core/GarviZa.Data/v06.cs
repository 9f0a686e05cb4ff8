/*
 * Declares a toolbox library as a fixed catalogue: a name string plus a ToolboxLibraryDefinition
 * that groups block types from GarviZa.Data.Logic.Blocks into ten categories. Each entry is a
 * ToolboxItemDefinition closed over a block type, with no initializer and no display name
 * override. Nothing here configures a block; the code only says which types are offered and under
 * which heading. The class holds no fields, so its two members can be read in any order and any
 * number of times.
 */
using GarviZa.Data.Logic.Blocks;

namespace GarviZa.Data;

/// <summary>
/// Implements IToolboxLibraryDefinition through the two read-only members below. Since no state is
/// kept, every instance of this class produces the same lists.
/// </summary>
public class V06 : IToolboxLibraryDefinition
{
    /// <summary>
    /// The identifier is the lower-case "v06", while the DisplayName built in Library is "V06". The
    /// two strings differ in case and are not interchangeable when matching one against the other.
    /// </summary>
    public string Name
    {
        get { return "v06"; }
    }

    /// <summary>
    /// The expression-bodied getter builds a new ToolboxLibraryDefinition, with new category and
    /// item objects, on every read. Changes a caller makes to a returned object are not seen by the
    /// next read, and each read allocates the whole tree again. A caller that needs one stable
    /// instance has to keep the first result.
    /// </summary>
    public ToolboxLibraryDefinition Library
    {
        // Categories, and the items inside each one, are placed in the lists in the order written
        // here. Adding a block type means adding a ToolboxItemDefinition<T> to the wanted
        // category. A type written twice gives two entries, because nothing in this getter removes
        // duplicates.
        get => new()
        {
            DisplayName = "V06",
            Categories =
            [
                new ToolboxCategoryDefinition
                {
                    // Category names come from Properties.Resources each time Library is read, so
                    // they follow the resource lookup in effect at that moment rather than a value
                    // fixed at construction. Each category reads its own resource entry.
                    CategoryName = Properties.Resources.Category_Input,
                    Items =
                    [
                        new ToolboxItemDefinition<AdvancedInput>(),
                        new ToolboxItemDefinition<PushButton>(),
                        new ToolboxItemDefinition<EStop>(),
                        new ToolboxItemDefinition<DoorSwitch>(),
                        new ToolboxItemDefinition<SelectorSwitch>(),
                        new ToolboxItemDefinition<LightCurtain>(),
                        new ToolboxItemDefinition<TwoHandDevice>(),
                        new ToolboxItemDefinition<StatusInput>(),
                        new ToolboxItemDefinition<SafetyStrip>(),
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_Output,
                    Items =
                    [
                        new ToolboxItemDefinition<AdvancedOutput>(),
                        new ToolboxItemDefinition<OSSDOutput>(),
                        new ToolboxItemDefinition<StatusOutput>(),
                        new ToolboxItemDefinition<XpulseOutput>(),
                        new ToolboxItemDefinition<RelayOutput>()
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_Memory,
                    Items =
                    [
                        new ToolboxItemDefinition<MemorySource>(),
                        new ToolboxItemDefinition<MemoryReference>()
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_SafetyFunctions,
                    Items =
                    [
                        new ToolboxItemDefinition<SingleReset>(),
                        new ToolboxItemDefinition<SequenceReset>(),
                        new ToolboxItemDefinition<Inching>(),
                        new ToolboxItemDefinition<SyncInputs>(),
                        new ToolboxItemDefinition<DelayON>(),
                        new ToolboxItemDefinition<DelayOff>(),
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_BooleanFunctions,
                    Items =
                    [
                        new ToolboxItemDefinition<NOT>(),
                        new ToolboxItemDefinition<AND>(),
                        new ToolboxItemDefinition<NAND>(),
                        new ToolboxItemDefinition<OR>(),
                        new ToolboxItemDefinition<NOR>(),
                        new ToolboxItemDefinition<XOR>(),
                        new ToolboxItemDefinition<XNOR>(),
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_FlipFlops,
                    Items =
                    [
                        new ToolboxItemDefinition<LatchSR>(),
                        new ToolboxItemDefinition<LatchToggle>(),
                        new ToolboxItemDefinition<LatchD>(),
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_SignalGenerators,
                    Items =
                    [
                        new ToolboxItemDefinition<ConstOne>(),
                        new ToolboxItemDefinition<ConstZero>(),
                        new ToolboxItemDefinition<SquareWave>()
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_Communication,
                    Items =
                    [
                        new ToolboxItemDefinition<SerialEncoder>(),
                        new ToolboxItemDefinition<SerialDecoder>(),
                        new ToolboxItemDefinition<OldHoldX>(),
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_Misc,
                    Items =
                    [
                        new ToolboxItemDefinition<CommentBlock>(),
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_Advanced,
                    Items =
                    [
                        new ToolboxItemDefinition<LoopGateway>(),
                        new ToolboxItemDefinition<UnsafeAndSafe>(),
                        new ToolboxItemDefinition<FatalErrorTrigger>(),
                        new ToolboxItemDefinition<DisableRadioTx>(),
                        new ToolboxItemDefinition<DisableCanTx>(),
                        new ToolboxItemDefinition<CanLinkOk>(),
                        new ToolboxItemDefinition<LinkOk>(),
                        new ToolboxItemDefinition<LinkAll>(),
                        new ToolboxItemDefinition<AuxInput>(),
                        new ToolboxItemDefinition<AuxOutput>(),
                        new ToolboxItemDefinition<AssumeSafe>(),
                    ]
                },
            ],
        };
    }
}
