/*
 * Serialization contracts. IAnyFactory creates and loads objects from SspTypeDatas, saves them
 * back, lists its types, converts between Type and Guid_DTO for AutoMapper, and through
 * ITypeLocator maps types to and from Guids. The generic hooks let a type act before or after
 * mapping with a protobuf message, or replace loading and saving entirely. IServiceRegistrations
 * adds services to a SimpleInjector container from given assemblies.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AutoMapper;
using Google.Protobuf;
using MsgPack;
using SimpleInjector;
using Protos;

namespace Util.Serialization
{
    public interface IAnyFactory : ITypeLocator
    {
        object CreateAndLoad(Type type, SspTypeDatas data,
            params object[] args);

        void Load(object dest, SspTypeDatas data);
        SspTypeDatas Save(object src);
        IEnumerable<Type> AllTypes { get; }
        object CreateInstance(Type type);
        Guid_DTO Convert(Type source, Guid_DTO destination, ResolutionContext context);
        Type Convert(Guid_DTO source, Type destination, ResolutionContext context);
    }

    /// <summary>
    /// The in modifier makes TData contravariant, so an implementation for a base message type also
    /// serves as one for derived message types.
    /// </summary>
    public interface IHaveBeforeMapLogic<in TData>
        where TData : IMessage
    {
        void OnMapping(TData data);
    }

    public interface IHaveAfterMapLogic<in TData>
        where TData : IMessage
    {
        void OnMapped(TData data);
    }

    public interface IOverrideMap<in TData>
        where TData : IMessage
    {
        void CustomSave(IMapper mapper, TData data);

        void CustomLoad(IMapper mapper, TData data);
    }

    public interface IServiceRegistrations
    {
        void Register(Container container, IEnumerable<Assembly> assemblies);
    }

    public interface ITypeLocator
    {
        Guid GetGuidFromType(Type t);

        Type GetTypeFromGuid(Guid guid);
    }
}
