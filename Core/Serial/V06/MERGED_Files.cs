/*
 * Defines the data types for flashing radio nodes over a serial link: the settings shared by a
 * run, a per-node view model, progress and result records, and a framed serial packet. A
 * RadioFlasherNode takes a RadioFlasherParams and reads its configuration and firmware from it. It
 * wraps a MonitorNodeState, re-raises that state's property changes as its own, and splits one
 * Progress into weighted per-stage slices. SerialPacket turns a command id and payload into a
 * little-endian frame ending in a CRC16, and checks that CRC when reading a frame back.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using NLog;
using Serial.Data;
using Serial.Data.Dsg;
using Serial.Properties;
using elrolia.Util.Annotations;
using Util;
using Util.c1;
using Util.Shared;
using Util.Versioning;

namespace Serial.V06
{
    public class RadioFlasherProgress
    {
        /// <summary>
        /// Captured once, in local time, when the instance is created, and never changed
        /// afterwards.
        /// </summary>
        public DateTime Time { get; } = DateTime.Now;

        public string Message { get; set; }

        public Severity Severity    { get; set; }
    }
}

namespace Serial.V06
{
    internal class RadioFlasherException : Exception
    {
        public RadioFlasherException(string message) : base(message)
        { }
    }
}

namespace Serial.V06
{
    public class RadioFlasherParams
    {
        public RadioChannel OldChannel { get; set; }

        public RadioChannel NewChannel { get; set; }

        public CfgZipV06? Configuration { get; set; }

        public FirmwareCollection? NewFirmware { get; set; }

        public bool VerifyNetworkAfterUpdate { get; set; } = true;

        public bool ForceFlashFirmware { get; set; }

        public bool DisableRadioWithDbg { get; set; }

        /// <summary>
        /// The array is created with 16 entries and the property has no setter, so callers change
        /// entries in place instead of replacing the array.
        /// </summary>
        public bool[] DisableCANNodes { get; } = new bool[16];

        public bool[] UseExternalAntennaNodes { get; } = new bool[16];

        public int DbgRadioTxPower { get; set; }

        public bool InsideOutsideAntenna { get; set; }
	}
}

namespace Serial.V06
{
    public class RadioFlasherNode : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        
        public RadioFlasherParams Params { get; }

        /// <summary>
        /// Matches on NewNodeNumber, not the number the monitor currently reports. It is null when
        /// there is no configuration or no entry has that number.
        /// </summary>
        public CfgZipNodeInfoV06? CfgInfo => Params.Configuration?.Nodes.FirstOrDefault(n => n.NodeNumber == NewNodeNumber);

        public MonitorNodeState MonitorState { get; }

        public SerialNumber Id => MonitorState.Id;

        public bool Connected => MonitorState.Connected;

        public RadioChannel Channel => MonitorState.Channel;

        public RadioGetInfoData? Info => MonitorState.Info;

		int newNodeNumber;

        public int NewNodeNumber
        {
            get => newNodeNumber;
            // CfgInfo and NeedsNewConfig have no backing fields and are derived from this number,
            // so their change events are raised here as well.
            set
            {
                if (newNodeNumber == value)
                    return;
                newNodeNumber = value;
                OnPropertyChanged(nameof(CfgInfo));
                OnPropertyChanged(nameof(NeedsNewConfig));
                OnPropertyChanged(nameof(NewNodeNumber));
            }
        }

        /// <summary>
        /// True when a configuration exists and either its Sha1 differs from the monitor's
        /// ConfigSha1 or the node is being renumbered. Example: matching Sha1, monitor NodeNumber 3
        /// and NewNodeNumber 5 still gives true.
        /// </summary>
        public bool NeedsNewConfig =>
            Params.Configuration != null && (!Params.Configuration.Sha1.Equals(MonitorState.ConfigSha1) || MonitorState.NodeNumber != NewNodeNumber);

        byte[] cfgCpu1;
		public byte[] CfgCpu1
		{
			get => cfgCpu1;
            set
            {
                // Equals on arrays compares references, so assigning a different array with the
                // same bytes still raises the event.
                if (Equals(cfgCpu1, value))
                    return;
                cfgCpu1 = value;
                OnPropertyChanged();
            }
        }

        byte[] cfgCpu2;
        public byte[] CfgCpu2
        {
            get => cfgCpu2;
            set
            {
                if (Equals(cfgCpu2, value))
                    return;
                cfgCpu2 = value;
                OnPropertyChanged();
            }
        }

        public double PacketLoss => MonitorState.PktLoss;

        public double ConnectionQuality => MonitorState.ConnectionQuality;

        string? failReason;
        public string? FailReason
        {
            get => failReason;
            private set
            {
                if (string.Equals(failReason, value, StringComparison.Ordinal))
                    return;
                failReason = value;
                OnPropertyChanged(nameof(Failed));
                OnFailReasonChanged();
                OnPropertyChanged();
            }
        }

        void OnFailReasonChanged()
        {
            // Setting a reason forces Finished to true. Clearing it to null keeps Finished as it
            // was.
            Finished = FailReason != null || Finished;
        }

        public bool Failed => FailReason != null;
        
        JTSoftwareVersion cpu1Version;
        public JTSoftwareVersion Cpu1Version
        {
            get => cpu1Version;
            set

            {
                if (Equals(cpu1Version, value))
                    return;
                cpu1Version = value;
                // NeedFlashCpu2Fw is notified too because it falls back on NeedFlashCpu1Fw when
                // CPU2 reports version zero.
                OnPropertyChanged(nameof(NeedFlashCpu1Fw));
                OnPropertyChanged(nameof(NeedFlashCpu2Fw));
                OnPropertyChanged();
            }
        }

        JTSoftwareVersion cpu2Version;
        public JTSoftwareVersion Cpu2Version
        {
            get => cpu2Version;
            set
            {
                if (Equals(cpu2Version, value))
                    return;
                cpu2Version = value;
                OnPropertyChanged(nameof(NeedFlashCpu2Fw));
                OnPropertyChanged();
            }
        }

		double totalProgress;
		public double TotalProgress
		{
			get => totalProgress;
            private set
            {
                if (totalProgress == value)
                    return;
                totalProgress = value;
                OnPropertyChanged();
            }
        }

		public Progress<ProgressMessage> Progress { get; }
        public IProgress<ProgressMessage> IProgress => Progress;
        public Dictionary<FlashStage, SubProgress> SubProgress { get; }

        bool finished;
		public bool Finished
        {
            get => finished;
            set
            {
                if (finished == value)
                    return;
                finished = value;
                OnPropertyChanged();
            }
        }

        public bool NeedFlashCpu1Fw =>
            Params.NewFirmware != null &&
            !Cpu1Version!.Version.Equals(Params.NewFirmware.VersionCPU1);

        /// <summary>
        /// The &amp;&amp; operators bind tighter than ||. The result is true when firmware is given
        /// and CPU2 has a nonzero version other than VersionCPU2, or when CPU2 reports zero and
        /// CPU1 needs flashing. Example: CPU2 at zero with CPU1 outdated gives true, and CPU2 at
        /// zero with CPU1 current gives false.
        /// </summary>
        public bool NeedFlashCpu2Fw =>
            Params.NewFirmware != null &&
            !Cpu2Version!.Version.Equals(Params.NewFirmware.VersionCPU2) &&
            !Cpu2Version.Version.Equals(JTVersion.Zero)
            || Cpu2Version!.Version.Equals(JTVersion.Zero) && NeedFlashCpu1Fw;
        

        bool skip;

        public bool Skip
        {
            get => skip;
            set
            {
                if (skip == value)
                    return;
                skip = value;
                OnPropertyChanged();
            }
        }

        public RadioFlasherNode(SerialNumber id, RadioFlasherParams parameters)
        {
            ArgumentNullException.ThrowIfNull(parameters);
            SubProgress = new Dictionary<FlashStage, SubProgress>();
            // A zero serial number marks the node as skipped from the start.
            if (id.IsZero)
				Skip = true;

			MonitorState = new MonitorNodeState(id);
			// After this subscription, every monitor property change is raised again under the
			// same name through this node's PropertyChanged.
			MonitorState.PropertyChanged += OnMonitorStateChanged;
			Params = parameters;
            
            Progress = new Progress<ProgressMessage>();
            Progress.ProgressChanged += (_, message) =>
            {
                // Progress<T> invokes this handler through the SynchronizationContext captured at
                // construction. A message without a progress value keeps the last TotalProgress
                // instead of resetting it.
                TotalProgress = message.Progress ?? TotalProgress;
            };
            var spd = new SubProgressDivider(Progress);
            
            // Start duration times (arbitrary)
            double durationConnect = 5;
            double durationCheckConnection = 0;
            double durationPgrMode = 2;
            // Configuration and firmware stages get weight zero when nothing is supplied for them,
            // so their slices take no share of the total.
            double durationFillCfg = Params.Configuration != null ? 5 : 0;
            double durationFlashCfg = Params.Configuration != null ? 5 : 0;
            double durationFlashFw = Params.NewFirmware != null ? 10 : 0;
            double durationWriteSettings = 1;
            double durationRestart = 1;
            
            // Calculate percentages.
            double total = durationConnect + durationCheckConnection + durationPgrMode + durationFillCfg + durationFlashCfg + durationFlashFw + durationWriteSettings + durationRestart;
            // With both configuration and firmware set, the total is 5+0+2+5+5+10+1+1 = 29, so
            // Connect gets 5/29 ≈ 0.17 and FlashFw 10/29 ≈ 0.34. With neither set, the total is 9,
            // so it is never zero. Slices are requested in this order, with WriteSettings before
            // FlashFw.
            SubProgress[FlashStage.Connect]           = spd.Slice(durationConnect          / total);
            SubProgress[FlashStage.CheckConnection]   = spd.Slice(durationCheckConnection  / total);
            SubProgress[FlashStage.PrgMode]           = spd.Slice(durationPgrMode          / total);
            SubProgress[FlashStage.FillCfg]           = spd.Slice(durationFillCfg          / total);
            SubProgress[FlashStage.FlashCfg]          = spd.Slice(durationFlashCfg         / total);
            SubProgress[FlashStage.WriteSettings]     = spd.Slice(durationWriteSettings    / total);
            SubProgress[FlashStage.FlashFw]           = spd.Slice(durationFlashFw          / total);
            SubProgress[FlashStage.Restart]           = spd.Slice(durationRestart          / total);
		}

		public void SetFailed(string failReason)
        {
	        ArgumentNullException.ThrowIfNull(failReason);
            // If the same reason was already set, the FailReason setter returns early, so Finished
            // is assigned explicitly next.
            FailReason = failReason;
            Finished = true;
            // Reports a final message with progress 1, which also moves TotalProgress to 1.
            IProgress.Report(new ProgressMessage(Resources.Error, 1));
		}

		void OnMonitorStateChanged(object? sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(e.PropertyName);
			if (e.PropertyName == nameof(MonitorState.Connected))
            {
	            // When the connection drops, a message with progress 0 is reported, which resets
	            // TotalProgress.
	            if (!Connected)
					IProgress.Report(new ProgressMessage("Lost connection", 0));
            }
		}

		/// <summary>
		/// Lets a caller raise a change for ConnectionQuality on demand, since its value is read
		/// straight from MonitorState.
		/// </summary>
		public void Raise()
        {
            OnPropertyChanged(nameof(ConnectionQuality));
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

namespace Serial.V06
{
    public class ScanChannelsInfo
    {
    }
}

namespace Serial.V06
{
	public static class FwExt
	{
		public static JTSoftwareVersion AsVersion(this fw_version vv)
		{
			ArgumentNullException.ThrowIfNull(vv);
			// Uses the two id fields and the first two bytes of sw_version, so sw_version must
			// hold at least two entries.
			return new JTSoftwareVersion(vv.sw_id1, vv.sw_id2, vv.sw_version[0], vv.sw_version[1]);
		}
	}
}

namespace Serial.V06
{
    public class RadioFlasherResult
    {
        /// <summary>
        /// All returns true on an empty list, so a result with no nodes counts as successful.
        /// </summary>
        public bool Success => Nodes.All(n => n.Success);

		public bool Canceled { get; set; }

		public DateTime StartTime { get; set; }

		public List<RadioFlasherResultNode> Nodes { get; } = new();

		public DateTime EndTime { get; set; }

		/// <summary>
		/// If EndTime has not been set, it still holds its default value, and the span is negative.
		/// </summary>
		public TimeSpan TimeTaken => EndTime - StartTime;
    }
}

namespace Serial.V06
{
    public class RadioFlasherResultNode
    {
        public bool Success => FailReason == null;
		public int NodeNumber { get; }
		public SerialNumber IDNumber { get; }
		public string? FailReason { get; set; }
        public RadioFlasherResultNode(int nodeNumber, SerialNumber idNumber) =>
            (NodeNumber, IDNumber) = (nodeNumber, idNumber);
	}
}

namespace Serial.V06
{
    public class SerialPacket
    {
        /// <summary>
        /// Command ids reserved for error and not-ok replies, checked by IsError and IsNok.
        /// </summary>
        private const ushort CMD_ERROR = 0xfffe;
        private const ushort CMD_NOK = 0xffff;

        public bool IsError => CommandId == CMD_ERROR;

        public bool IsNok => CommandId == CMD_NOK;

        public ushort CommandId { get; set; }

        public byte[] Data
        {
            get;
            set;
        } = Array.Empty<byte>();

        /// <summary>
        /// A frame is a 2-byte command, a 2-byte length, the payload and a 2-byte CRC. Example: a
        /// 10-byte payload gives 16.
        /// </summary>
        public int PktLen => 6 + Data.Length;

        public SerialPacket()
        {
        }

        public SerialPacket(ushort cmd)
        {
            CommandId = cmd;
        }

        public SerialPacket(ushort cmd, byte[] data)
        {
            ArgumentNullException.ThrowIfNull(data);
            CommandId = cmd;
            Data = data;
        }

        public void Pack(Span<byte> span)
        {
            // Command id zero is treated as unset and cannot be packed.
            if (CommandId == 0)
                throw new InvalidOperationException("Command not set.");
            ushort len = (ushort)PktLen;
            if (span.Length < len)
                throw new ArgumentException("Packet does not fit in span.");
            span[0] = (byte)CommandId;
            span[1] = (byte)(CommandId >> 8);
            span[2] = (byte)len;
            span[3] = (byte)(len >> 8);
            // The header holds the command and then the total frame length, both little-endian.
            // The length counts the header and the CRC.
            BinaryPrimitives.WriteUInt16LittleEndian(span[..2], CommandId);
            BinaryPrimitives.WriteUInt16LittleEndian(span[2..4], len);
            Data.CopyTo(span[4..(4 + Data.Length)]);
            // The CRC covers every byte before its own two bytes. It uses the same 0x6699 argument
            // as Unpack, so the sender and receiver must agree on it.
            ushort crc = CRC.CRC16(span[..(len - 2)].ToArray(), 0x6699);
            BinaryPrimitives.WriteUInt16LittleEndian(span[(len - 2)..], crc);
        }

        public byte[] Pack()
        {
            var arr = new byte[PktLen];
            Pack(arr);
            return arr;
        }

        /// <summary>
        /// Returns false and leaves the packet unchanged on short input, an impossible length or a
        /// CRC mismatch. Bytes past the declared length are ignored, so a buffer holding several
        /// frames yields only the first.
        /// </summary>
        public bool Unpack(ReadOnlySpan<byte> span)
        {
            if (span.Length < 4)
                return false;
            ushort cmd = BinaryPrimitives.ReadUInt16LittleEndian(span[..2]);
            ushort len = BinaryPrimitives.ReadUInt16LittleEndian(span[2..4]);
            // A length below 6 cannot hold the header and CRC, and a length above the span means
            // the frame is incomplete.
            if (span.Length < len || len < 6)
                return false;
            // The CRC is read at the end given by the declared length, not at the end of the span.
            ushort crcPkt = BinaryPrimitives.ReadUInt16LittleEndian(span[(len - 2)..(len - 2 + 2)]);
            var data = span[4..(len - 2)].ToArray();
            ushort crc = CRC.CRC16(span[..(len - 2)].ToArray(), 0x6699);
            if (crc != crcPkt)
                return false;
            // Fields are assigned only after the CRC matches, so a failed parse keeps the previous
            // contents.
            Data = data;
            CommandId = cmd;
            return true;
        }
    }
}
