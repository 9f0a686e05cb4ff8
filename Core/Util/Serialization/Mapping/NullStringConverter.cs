/*
 * Turns a null source string into an empty string; any other string passes through, and
 * destination is ignored.
 */
using AutoMapper;
using NullGuard;

namespace Util.Serialization.Mapping {
    public class NullStringConverter : ITypeConverter<string, string> {
        public string Convert(
            [AllowNull] string source,
            string destination,
            ResolutionContext context)
        {
            return source ?? string.Empty;
        }
    }
}
