/*
 * Exception raised when a radio request gets no answer; its message is built from the packet
 * sub-type, node ID, session ID and channel.
 */
using ELROLIA.Common.Dsg.Generated;
using ELROLIA.Common.Util;
using System.IO;
using ELROLIA.Common.Dsg.Generated._main;
using RadioChannel = Util.RadioChannel;
using SerialNumber = Util.SerialNumber;

namespace ELROLIA.Common.IO.Flashing;

public class RadioNoReplyException(RADIO_PKT_SUB_TYPE subType, SerialNumber id, int sessionID, RadioChannel channel)
    : IOException($"No reply to req {subType} from ID={id}, sessionID={sessionID}, channel={channel.Channel11Based}.");
