using System;
using System.Collections.Generic;
using System.Reflection;
using AutoMapper;
using System.Diagnostics.CodeAnalysis;
using NullGuard;

namespace Util.Serialization.Mapping {
    public class MapperFactory {
        private readonly IEnumerable<Assembly> _assembliesToSearch;

        [NotNull]
        public MapperConfiguration Config { get; }

        public MapperFactory(IEnumerable<Assembly> assembliesToSearch)
        {
            // This is assigned before Config is built because Configure reads it. Parts that share one
            // assembly are scanned once, or their maps would be added twice.
            _assembliesToSearch = assembliesToSearch.Distinct();

            Config = new MapperConfiguration(Configure);

            // This fails here on any unmapped member, not at the first map call.
            Config.AssertConfigurationIsValid();
        }

        private void Configure(IMapperConfigurationExpression exp)
        {
            foreach (var asm in _assembliesToSearch)
                exp.AddMaps(asm);
        }
        [return: NotNull]
        public IMapper GetMapper([NotNull] Func<Type, object> serviceLocator)
        {
            // Converters and resolvers are created through serviceLocator. Both overloads share
            // the one Config.
            return new Mapper(Config, serviceLocator);
        }
        [return: NotNull]
        public IMapper GetMapper() => new Mapper(Config);
    }
}
