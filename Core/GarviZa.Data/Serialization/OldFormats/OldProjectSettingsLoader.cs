/*
 * Reads project-wide settings from the root dictionary of an older project file into
 * Project_DTO.Settings, and for new version 3 also fills a password container. Load treats a
 * missing "version" key as the old format and takes the number from "ver". Old versions 1 to 5
 * chain down to V1Old, version 6 uses V6Old in both formats, and new versions 2 and 3 build on
 * V1New. Unknown versions throw NotImplementedException.
 */
using MsgPack;
using Protos;
using Protos.GarviZa;
using Util.Serialization;
using ELROLIA.Common.Util;
using Util;

namespace GarviZa.Data.Serialization.OldFormats;

public class OldProjectSettingsLoader
{
    public MessagePackObjectDictionary Dict { get; }

    public OldProjectSettingsLoader(MessagePackObjectDictionary dict)
    {
        Dict = dict ?? throw new ArgumentNullException(nameof(dict));
    }

    public void Load(Project_DTO project)
    {
        _ = project ?? throw new ArgumentNullException(nameof(project));

        var oldFormat = !Dict.ContainsKey("version");
        var version = oldFormat ? Dict["ver"].AsInt32() : Dict["version"].AsInt32();

        if (oldFormat)
        {
            switch (version)
            {
                case 1:
                    V1Old(project);
                    break;
                case 2:
                    V2Old(project);
                    break;
                case 3:
                    V3Old(project);
                    break;
                case 4:
                    V4Old(project);
                    break;
                case 5:
                    V5Old(project);
                    break;
                case 6:
                    V6Old(project);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
        else
        {
            switch (version)
            {
                case 1:
                    V1New(project);
                    break;
                case 2:
                    V2New(project);
                    break;
                case 3:
                    V3New(project);
                    break;
                // New-format version 6 reuses the old version 6 reader, so both read the same key
                // names.
                case 6:
                    V6Old(project);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }
    }

    public void V1Old(Project_DTO project)
    {
        _ = project ?? throw new ArgumentNullException(nameof(project));

        // Null text values become empty strings; name, org, resp_per, rtime_l and rtime_s must be
        // present, while desc and channel are optional.
        var projectName = Dict["name"].AsString() ?? "";
        var userCompany = Dict["org"].AsString() ?? "";
        var userName = Dict["resp_per"].AsString() ?? "";

        var description = !Dict.ContainsKey("desc") ? "" : Dict["desc"].AsString() ?? "";
        
        // A missing channel defaults to 1; a value above 16 is lowered by 10, so a stored 21
        // becomes 11.
        var radioChannel = Dict.ContainsKey("channel") ? Dict["channel"].AsInt32() : 1;
        if (radioChannel > 16) radioChannel -= 10; //Fix old bitsred bug
        var communicationTimeout = Dict["rtime_l"].AsInt32();
        var communicationTimeoutShort = Dict["rtime_s"].AsInt32();
        
        //Not supported by the new format
        if (Dict.ContainsKey("passwords")) throw new Exception();
        if (Dict.ContainsKey("guid")) throw new Exception();

        // Any of passwords, guid or baud_rate makes loading fail with a plain Exception, so every
        // accepted file up to old version 5 gets CanBaudRate._250.
        if (Dict.ContainsKey("baud_rate")) throw new Exception();
        var baudRate = CanBaudRate._250;

        // The single channel is copied into all four radio channel fields, and the millisecond
        // timeouts are turned into Duration values through TimeSpan.
        project.Settings = new ProjectSettings_DTO
        {
            ProjectName = projectName,
            Description = description,
            UserCompany = userCompany,
            UserName = userName,
            RadioChannel1 = radioChannel,
            RadioChannel2 = radioChannel,
            RadioChannel3 = radioChannel,
            RadioChannel4 = radioChannel,
            CommunicationTimeout = TimeSpan.FromMilliseconds(communicationTimeout).ToDuration(),
            CommunicationTimeoutShort = TimeSpan.FromMilliseconds(communicationTimeoutShort).ToDuration(),
            CanBaudRate = baudRate
        };
    }

    public void V2Old(Project_DTO project) => V1Old(project);

    public void V3Old(Project_DTO project) => V2Old(project);

    public void V4Old(Project_DTO project) => V3Old(project);

    public void V5Old(Project_DTO project) => V4Old(project);

    public void V6Old(Project_DTO project)
    {
        _ = project ?? throw new ArgumentNullException(nameof(project));

        var projectName = Dict["name"].AsString() ?? "";
        var userCompany = Dict["organisation"].AsString() ?? "";
        var userName = Dict["responsible_person"].AsString() ?? "";

        var description = !Dict.ContainsKey("description") ? "" : Dict["description"].AsString() ?? "";

        // Here channel is required and not adjusted, and the timeouts come from timeout_long and
        // timeout_short.
        var radioChannel = Dict["channel"].AsInt32();

        var communicationTimeout = Dict["timeout_long"].AsInt32();
        var communicationTimeoutShort = Dict["timeout_short"].AsInt32();

        //Not supported by the new format
        if (Dict.ContainsKey("passwords")) throw new Exception();

        const int mode_125 = 1;
        const int mode_250 = 2;
        const int mode_500 = 3;

        // In this format baud_rate holds a mode code rather than a rate: 1, 2 and 3 select 125,
        // 250 and 500, and a missing key or any other code gives 125.
        int baudRateId = mode_125;
        if (Dict.ContainsKey("baud_rate")) baudRateId = Dict["baud_rate"].AsInt32();
        
        var baudRate = baudRateId switch
        {
            mode_125 => CanBaudRate._125,
            mode_250 => CanBaudRate._250,
            mode_500 => CanBaudRate._500,
            _ => CanBaudRate._125
        };

        if (Dict.ContainsKey("comm_mode")) Dict["comm_mode"].AsInt32();

        // Of the readers here, only this one sets RadioMode, and always to P2P.
        project.Settings = new ProjectSettings_DTO
        {
            ProjectName = projectName,
            Description = description,
            UserCompany = userCompany,
            UserName = userName,
            RadioChannel1 = radioChannel,
            RadioChannel2 = radioChannel,
            RadioChannel3 = radioChannel,
            RadioChannel4 = radioChannel,
            CommunicationTimeout = TimeSpan.FromMilliseconds(communicationTimeout).ToDuration(),
            CommunicationTimeoutShort = TimeSpan.FromMilliseconds(communicationTimeoutShort).ToDuration(),
            CanBaudRate = baudRate,
            RadioMode = ProjectNetworkRadioMode.P2P
        };
    }

    public void V1New(Project_DTO project)
    {
        _ = project ?? throw new ArgumentNullException(nameof(project));

        var projectName = Dict["name"].AsString() ?? "";
        var userCompany = Dict["organisation"].AsString() ?? "";
        var userName = Dict["responsible_person"].AsString() ?? "";

        // Every key read by this method is required, description included.
        var description = Dict["description"].AsString() ?? "";

        var radioChannel = Dict["channel"].AsInt32();

        // A stored value of zero or below falls back to 500 ms for the long timeout and, below,
        // 200 ms for the short one.
        var communicationTimeout = Dict["long_timeout_ms"].AsInt32();
        if (communicationTimeout <= 0) communicationTimeout = 500;

        var communicationTimeoutShort = Dict["short_timeout_ms"].AsInt32();
        if (communicationTimeoutShort <= 0) communicationTimeoutShort = 200;

        // Here baud_rate stores the rate itself, so 500, 250 and 125 map directly and any other
        // number, such as 1000, becomes 125.
        var baudRateId = Dict["baud_rate"].AsInt32();
        const int mode_500 = 500;
        const int mode_250 = 250;
        const int mode_125 = 125;
        var baudRate = baudRateId switch
        {
            mode_500 => CanBaudRate._500,
            mode_250 => CanBaudRate._250,
            mode_125 => CanBaudRate._125,
            _ => CanBaudRate._125
        };

        // No RadioMode is set here, unlike in V6Old.
        project.Settings = new ProjectSettings_DTO
        {
            ProjectName = projectName,
            Description = description,
            UserCompany = userCompany,
            UserName = userName,
            RadioChannel1 = radioChannel,
            RadioChannel2 = radioChannel,
            RadioChannel3 = radioChannel,
            RadioChannel4 = radioChannel,
            CommunicationTimeout = TimeSpan.FromMilliseconds(communicationTimeout).ToDuration(),
            CommunicationTimeoutShort = TimeSpan.FromMilliseconds(communicationTimeoutShort).ToDuration(),
            CanBaudRate = baudRate
        };
    }

    public void V2New(Project_DTO project) => V1New(project);

    public void V3New(Project_DTO project)
    {
        _ = project ?? throw new ArgumentNullException(nameof(project));
        // General settings are read first; then a non-empty passwords map, which must exist, adds
        // a password container.
        V2New(project);

        if (Dict["passwords"].AsDictionary().Any())
        {
            project.PasswordContainer = new PasswordContainer_DTO();

            // The type of the first value decides how all values are read: if it is a string,
            // every value is read as a string, otherwise as binary, and each is wrapped in Sha1
            // and converted with ToSerializable under its string key.
            project.PasswordContainer.Passwords.Add(Dict["passwords"].AsDictionary().First().Value.UnderlyingType ==
                                                    typeof(string)
                ? Dict["passwords"].AsDictionary()
                    .ToDictionary(x => x.Key.AsString(), x => new Sha1(x.Value.AsString()).ToSerializable())
                : Dict["passwords"].AsDictionary().ToDictionary(x => x.Key.AsString(),
                    x => new Sha1(x.Value.AsBinary()).ToSerializable()));
        }
    }
}
