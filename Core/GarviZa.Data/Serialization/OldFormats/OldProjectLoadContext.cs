/*
 * Bundles the mapper, the Any factory and an initially empty int-to-Guid dictionary that one
 * old-format project load hands to its node loaders.
 */
using AutoMapper;
using Util.Serialization;

namespace GarviZa.Data.Serialization.OldFormats;

public class OldProjectLoadContext
{
    public IMapper Mapper { get; }
    public IAnyFactory AnyFactory { get; }
    public Dictionary<int, Guid> MemorySourceGuids { get; }

    public OldProjectLoadContext(IMapper mapper, IAnyFactory anyFactory)
    {
        MemorySourceGuids = new Dictionary<int, Guid>();
        Mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        AnyFactory = anyFactory ?? throw new ArgumentNullException(nameof(anyFactory));
    }
}
