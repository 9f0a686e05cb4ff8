/*
 * Records a hash with the UTC time, UTC offset and user name. TimeUtc and Time are computed from
 * ticks and marked Ignore, so AutoMapper skips them.
 */
using AutoMapper;
using AutoMapper.Configuration.Annotations;
using Protos.GarviZa;
using System;

namespace GarviZa.Data
{
    [AutoMap(typeof(PageVerificationInfo_DTO), ReverseMap = true)]
    public class PageVerificationInfo
    {
        public uint Hash { get; set; }
        public long TimeUtcTicks { get; set; }
        [Ignore]
        public DateTime TimeUtc => new DateTime(TimeUtcTicks);
        public long TimeZoneUtcOffsetTicks { get; set; }
        [Ignore]
        public DateTime Time => new DateTime(TimeUtcTicks + TimeZoneUtcOffsetTicks);
        public string UserName { get; set; }
    }
}
