/*
 * Declares a second toolbox library with the same shape as V06: a fixed Name and a Library getter
 * that returns categories of block types, some also drawn from the Debugging namespace. Unlike
 * V06, some entries come preconfigured. The Communication category lists SimpleCANRx three times:
 * once plain, and twice with a defaultInitializer factory that presets FromGateway and a
 * DisplayName taken from resources. In this way one block type yields three distinct toolbox
 * items. The class keeps no state between reads.
 */
using GarviZa.Data.Logic.Blocks;
using GarviZa.Data.Logic.Blocks.Debugging;

namespace GarviZa.Data;

/// <summary>
/// Implements IToolboxLibraryDefinition with no fields, so Name and Library are independent of each
/// other and can be read in any order.
/// </summary>
public class V07 : IToolboxLibraryDefinition
{
    /// <summary>
    /// Returns the lower-case "v07", while the DisplayName built in Library is "V07". The two
    /// strings are not interchangeable when matching.
    /// </summary>
    public string Name
    {
        get { return "v07"; }
    }

    /// <summary>
    /// Each read builds a fresh ToolboxLibraryDefinition, including fresh ToolboxItemDefinition
    /// objects and fresh initializer lambdas. Edits to a returned object do not carry over to the
    /// next read, and callers wanting one instance must cache the first result.
    /// </summary>
    public ToolboxLibraryDefinition Library
    {
        // Item lists keep the written order. AuxInput and AuxOutput sit under Memory in this
        // library. Moving a type to another category is only a matter of moving its entry, since
        // nothing else here ties a type to a category. Duplicate entries are kept as written.
        get => new()
        {
            DisplayName = "V07",
            Categories = [
                new ToolboxCategoryDefinition
                {
                    // Like every category name here, this one is looked up in Properties.Resources
                    // whenever Library is read, so it follows the resource lookup in effect at
                    // that time.
                    CategoryName = Properties.Resources.Category_Input,
                    Items =
                    [
                        new ToolboxItemDefinition<StatusInput>(),
                        new ToolboxItemDefinition<AdvancedInput>(),
                        new ToolboxItemDefinition<PushButton>(),
                        new ToolboxItemDefinition<EStop>(),
                        new ToolboxItemDefinition<DoorSwitch>(),
                        new ToolboxItemDefinition<SelectorSwitch>(),
                        new ToolboxItemDefinition<LightCurtain>(),
                        new ToolboxItemDefinition<SafetyStrip>(),
                        new ToolboxItemDefinition<TwoHandDevice>(),
                        new ToolboxItemDefinition<SingleInput>(),
                        new ToolboxItemDefinition<VoltageWindow>(),
                        new ToolboxItemDefinition<XPulse2Input>(),
                        new ToolboxItemDefinition<WinInput>(),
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
                        new ToolboxItemDefinition<RelayOutput>(),
                        new ToolboxItemDefinition<XPulse2Output>()
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_Memory,
                    Items =
                    [
                        new ToolboxItemDefinition<MemorySource>(),
                        new ToolboxItemDefinition<MemoryReference>(),
                        new ToolboxItemDefinition<AuxInput>(),
                        new ToolboxItemDefinition<AuxOutput>(),
                    ]
                },
                new ToolboxCategoryDefinition
                {
                    CategoryName = Properties.Resources.Category_SafetyFunctions,
                    Items =
                    [
                        new ToolboxItemDefinition<Delay>(),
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
                        new ToolboxItemDefinition<SimpleCANTx>(),
                        new ToolboxItemDefinition<SimpleCANRx>(),
                        new ToolboxItemDefinition<SimpleCANRx>(defaultInitializer: () => new SimpleCANRx {FromGateway = 1})
                        {
                            // This entry passes defaultInitializer a factory that returns a
                            // SimpleCANRx with FromGateway set to 1. Its object initializer sets
                            // DisplayName from a resource, so the entry carries a name of its own
                            // apart from the plain SimpleCANRx entry above. Building the entry
                            // only creates the delegate; when the delegate runs is decided by
                            // ToolboxItemDefinition.
                            DisplayName = Properties.Resources.Toolbox_SimpleCANRxFromGatewayCAN1
                        },
                        new ToolboxItemDefinition<SimpleCANRx>(defaultInitializer: () => new SimpleCANRx {FromGateway = 2})
                        {
                            // Same pattern with FromGateway set to 2 and a separate resource name.
                            // The three SimpleCANRx entries therefore differ as follows: no
                            // initializer, FromGateway 1, and FromGateway 2. Offering another
                            // preset means adding one more entry with its own value and its own
                            // resource string.
                            DisplayName = Properties.Resources.Toolbox_SimpleCANRxFromGatewayCAN2
                        },
                        new ToolboxItemDefinition<GeneralBlackChannelTx>(),
                        new ToolboxItemDefinition<GeneralBlackChannelRx>(),
                        new ToolboxItemDefinition<LinkOk>(),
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
                        new ToolboxItemDefinition<GbcTxDebugToAux>(),
                        new ToolboxItemDefinition<GbcRxDebugToAux>(),
                        new ToolboxItemDefinition<LoopGateway>(),
                        new ToolboxItemDefinition<FatalErrorTrigger>(),
                        new ToolboxItemDefinition<UnsafeAndSafe>(),
                        new ToolboxItemDefinition<ReadInvalid>(),
                        new ToolboxItemDefinition<CompareN>(),
                        new ToolboxItemDefinition<Demux2N>(),
                        new ToolboxItemDefinition<AssumeSafe>(),
                        new ToolboxItemDefinition<Compare2>(),
                        new ToolboxItemDefinition<CopyRead>(),
                    ]
                },
            ],
        };
    }
}
