/*
 * Describes which USB devices count as a dongle or a simplifier, each as a list of vendor/product
 * ID pairs plus the software IDs expected on it. It also maps a reported software ID to a
 * DeviceType. Two ready-made instances are built in static initializers. The simplifier instance
 * takes its software IDs from FirmwareDataHelper.HardwareDefinitions when the type is first
 * initialised.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Util.Versioning;

namespace Serial.Data.Old
{
		public class SSPDeviceConnectInfo
		{
				private readonly IEnumerable<JTSoftwareId> _softwareIDs;
				public static readonly JTSoftwareId DongleSWID = new JTSoftwareId(3, 1);

				private static readonly List<VidPid> SimplifierVidPids = new List<VidPid>
				{
						new VidPid("28E9", "018A"),
				};

				private static readonly IEnumerable<VidPid> DongleVidPids = new[]
				{
						new VidPid("28E9", "018B"),
						new VidPid("0451", "16C8"),
				};

				private static readonly IEnumerable<JTSoftwareId> DongleSoftwareIDs = new[]
				{
						DongleSWID,
				};

				/// <summary>
				/// Static fields initialise in textual order, so the lists these read must stay
				/// declared above them. If they were moved below, they would still be null here and
				/// the constructor would throw during type initialisation.
				/// </summary>
				public static readonly SSPDeviceConnectInfo DongleConnectInfo = new SSPDeviceConnectInfo(DongleVidPids, DongleSoftwareIDs);
				public static readonly SSPDeviceConnectInfo SimplifierConnectInfo = new SSPDeviceConnectInfo(SimplifierVidPids, SimplifierIdsCpu1);

				public SSPDeviceConnectInfo(IEnumerable<VidPid> vidPids, IEnumerable<JTSoftwareId> softwareIDs)
				{
						if (vidPids == null) throw new ArgumentNullException(nameof(vidPids));
						if (softwareIDs == null) throw new ArgumentNullException(nameof(softwareIDs));
						// Copies the inputs, so a deferred query is evaluated once here and later
						// changes to the caller's sequences cannot change this instance.
						_vidPids = vidPids.ToList();
						_softwareIDs = softwareIDs.ToList();
				}

				/// <summary>
				/// Each read returns a new list, so callers cannot alter the stored IDs.
				/// </summary>
				public IEnumerable<JTSoftwareId> SoftwareIDs => _softwareIDs.ToList();
				private readonly IEnumerable<VidPid> _vidPids;
				public IEnumerable<VidPid> VidPidPairs => _vidPids.ToList();

				private static IEnumerable<JTSoftwareId> SimplifierIdsCpu1 => FirmwareDataHelper.HardwareDefinitions.Select(hw => hw.Value.CPU1SoftwareID);

				private static IEnumerable<JTSoftwareId> SimplifierIdsCpu2 => FirmwareDataHelper.HardwareDefinitions.Select(hw => hw.Value.CPU2SoftwareID);

				private static IEnumerable<JTSoftwareId> SimplifierIdsCpu3 => new[]
				{
						new JTSoftwareId(2, 3),
				};

				/// <summary>
				/// Checks in a fixed order (dongle ID, then the CPU1, CPU2 and CPU3 IDs) and
				/// returns the first match, so an ID listed for more than one CPU resolves to the
				/// earlier one. The CPU1 and CPU2 lists are re-read from the hardware definitions
				/// on each call. Unmatched IDs give DeviceType.Unknown.
				/// </summary>
				public static DeviceType GetDeviceType(JTSoftwareId softwareID)
				{
						if (softwareID.Equals(DongleSWID))
						{
								return DeviceType.Dongle;
						}

						if (SimplifierIdsCpu1.Any(hw => hw.Equals(softwareID)))
						{
								return DeviceType.SimplifierCpu1;
						}
						else if (SimplifierIdsCpu2.Any(hw => hw.Equals(softwareID)))
						{
								return DeviceType.SimplifierCpu2;
						}
						else if (SimplifierIdsCpu3.Any(hw => hw.Equals(softwareID)))
						{
								return DeviceType.SimplifierCpu3;
						}

						if (DongleSoftwareIDs.Any(hw => hw.Equals(softwareID)))
						{
								return DeviceType.Dongle;
						}

						return DeviceType.Unknown;
				}
		}

		[DebuggerDisplay("{" + nameof(Vid) + "}-{" + nameof(Pid) + "}")]
		public class VidPid
		{
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private readonly string _vid;
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				private readonly string _pid;

				public string Vid => _vid ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(_vid) + "' is null.");

				public string Pid => _pid ?? throw new InvalidOperationException("[NullGuard] Return value of property '" + nameof(_pid) + "' is null.");

				public VidPid(string vid, string pid)
				{
						if (vid == null) throw new ArgumentNullException(nameof(vid));
						if (pid == null) throw new ArgumentNullException(nameof(pid));
						_vid = vid;
						_pid = pid;
				}
		}
}
