/*
 * Registers two-way AutoMapper converters between in-program values and their message forms.
 * Outgoing defaults (TimeSpan.Zero, Guid.Empty, a default TypedTimeSpan) and null hashes become
 * null messages. Null messages come back as zero, empty or null, so TimeSpan.Zero round-trips
 * through null. Serial numbers and radio channels travel as plain integers.
 */
using System;
using AutoMapper;

namespace Util.Serialization.Mapping {
    public class DefaultMaps : Profile {
        public DefaultMaps()
        {
            // Because of the default check, a zero duration is never written as a message; readers
            // rebuild TimeSpan.Zero from the null branch on the next line.
            CreateMap<TimeSpan, Protos.GarviZa.Duration>().ConvertUsing(ts => ts != default ? Protos.DurationAndTimestampExtensions.ToDuration(ts) : null);
            CreateMap<Protos.GarviZa.Duration, TimeSpan>().ConvertUsing(ts => ts != null ? Protos.DurationAndTimestampExtensions.ToTimeSpan(ts) : TimeSpan.Zero);
            CreateMap<TypedTimeSpan, Protos.GarviZa.TypedTimeSpan_DTO>().ConvertUsing(ts => ts != default ? ts.ToSerializable() : null);
            CreateMap<Protos.GarviZa.TypedTimeSpan_DTO, TypedTimeSpan>().ConvertUsing(ts => ts != null ? ts.ToTypedTimeSpan() : TypedTimeSpan.ZeroMilliseconds);
            CreateMap<Guid, Protos.Guid_DTO>().ConvertUsing(guid => guid != default ? guid.ToSerializable() : null);
            CreateMap<Protos.Guid_DTO, Guid>().ConvertUsing(guid => guid != null ? guid.ToGuid() : Guid.Empty);
            CreateMap<Sha1, Protos.Sha1_DTO>().ConvertUsing(sha1 => sha1 != null ? sha1.ToSerializable() : null);
            CreateMap<Protos.Sha1_DTO, Sha1>().ConvertUsing(sha1 => sha1 != null ? sha1.ToSha1() : null);
            CreateMap<ShortSha1, Protos.ShortSha1_DTO>().ConvertUsing(sha1 => sha1 != null ? sha1.ToSerializable() : null);
            CreateMap<Protos.ShortSha1_DTO, ShortSha1>().ConvertUsing(sha1 => sha1 != null ? sha1.ToShortSha1() : null);

            CreateMap<SerialNumber, uint>().ConvertUsing(sn => sn.Actual);
            CreateMap<uint, SerialNumber>().ConvertUsing(actual => SerialNumber.FromActual(actual));

            CreateMap<RadioChannel, int>().ConvertUsing(ch => ch.Channel);
            // An int is rebuilt through RadioChannel.From1Based, the inverse path of reading
            // Channel on the line above.
            CreateMap<int, RadioChannel>().ConvertUsing(ch => RadioChannel.From1Based(ch));
        }
    }
}
