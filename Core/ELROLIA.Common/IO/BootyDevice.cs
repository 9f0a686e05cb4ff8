using ELROLIA.Common.Dsg.Generated._main;
using ELROLIA.Common.IO.Drivers;

namespace ELROLIA.Common.IO;

/// <summary>
/// A Cynoto device whose CPUs run the booty bootloader. Each CPU (chosen by DstCpu) reports its
/// unit info, firmware info and bootloader interface through GetUnitInfo.
/// </summary>
public class BootyDevice(ICynotoDriver driver) : Cynoto(driver)
{
    public async Task<BootyInfo> GetBootyInfo(CancellationToken ct = default)
    {
        return new BootyInfo(
            await GetUnitInfo(GET_INFO_TYPE.UNIT_INFO_STRUCT, ct),
            await GetUnitInfo(GET_INFO_TYPE.FW_INFO_STRUCT, ct),
            await GetUnitInfo(GET_INFO_TYPE.BL_INFO, ct));
    }

    private async Task<byte[]> GetUnitInfo(GET_INFO_TYPE which, CancellationToken ct)
    {
        var ans = await CmdAsync<CynotoAnswerGetUnitInfo>(
            new CynotoRequestGetUnitInfo { Data = { which_info = which } }, 1, ct);
        return ans.ExtData ?? throw new CynotoException($"No data in the {which} answer.");
    }
}
