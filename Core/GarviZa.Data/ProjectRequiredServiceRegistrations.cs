/*
 * Registers the data layer's services in a SimpleInjector container: the validation rules, the
 * validator, AutoMapper, and the converters and factories.
 */
using AutoMapper;
using SimpleInjector;
using GarviZa.Data.Mapping.Profiles;
using GarviZa.Data.Serialization;
using GarviZa.Data.Serialization.Logic;
using GarviZa.Data.Validation;
using Util;
using Util.Serialization;
using Util.Serialization.Mapping;

namespace GarviZa.Data;

public class ProjectRequiredServiceRegistrations : IServiceRegistrations
{
    public void Register(Container container, IEnumerable<System.Reflection.Assembly> assemblies)
    {
        container.Register<NullStringConverter>();
        container.Register<IProjectValidator, ProjectValidator>();
        // Each rule collection is built from every implementation found in the given assemblies,
        // so a new rule class needs no entry here.
        container.Collection.Register<IProjectValidationRule>(assemblies);
        container.Collection.Register<INodeValidationRule>(assemblies);
        container.Collection.Register<IBlockValidationRule>(assemblies);
        
        // The mapper is built once from this assembly and the Util assembly, resolves services
        // through the container, and is shared as one instance.
        var mapper = new MapperFactory(new[] { typeof(Project).Assembly, typeof(Util.DllWrapper).Assembly }).GetMapper(container.GetInstance);
        container.RegisterInstance<IMapper>(mapper);
        
        container.Register<IAnyFactory, AnyFactory>(Lifestyle.Singleton);
        container.Register<ILogicBlockFactory, LogicBlockFactory>(Lifestyle.Singleton);
        container.Register<IProjectConverter, ProjectConverter>(Lifestyle.Singleton);
        container.Register<LogicConverter>();
    }
}
