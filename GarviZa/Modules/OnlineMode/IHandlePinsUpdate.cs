/*
 * Declares two contracts: one receives pin states keyed by integer, the other scans for a network
 * using a project and a monitor.
 */
using GarviZa.Modules.LogicEditor.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GarviZa.Modules.OnlineMode
{
    public interface IHandlePinsUpdate
    {
        void HandleSignalUpdate(Dictionary<int, OnlinePinState> pins);
    }

    public interface IOnlineModeHelper
    {
        Task<Serial.V06.RadioCrcCalculator> ScanForNetwork(
            ProjectManager.ProjectViewModel project, Serial.V06.SimplifierMonitor2 monitor);
    }
}
