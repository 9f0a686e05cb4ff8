using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoMapper;
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using NullGuard;
using Protos;
using ELROLIA.Common;
using ELROLIA.Common.Framework;
using Util.Serialization.Attributes;

namespace Util.Serialization;


/// <summary>
/// Maps types tagged with AnyMapAttribute to GUIDs and protobuf messages, saving and loading each
/// level of a class hierarchy as its own GUID-tagged payload.
/// </summary>
public class AnyFactory : IAnyFactory, ITypeLocator
{
    private class SspAnySerializableInfo
    {
        public Type Type { get; }
        public Guid Guid { get; }
        public Type? MessageType { get; }
        public bool HasData => MessageType != null;
        public SspAnySerializableInfo(Type type, Guid guid, Type? messageType)
        {
            Type = type;
            Guid = guid;
            MessageType = messageType;
        }
    }
    
    private static readonly ILogger Log = ELROLIA.Common.Framework.Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);

    private readonly IMapper _mapper;
    private readonly Dictionary<Type, SspAnySerializableInfo> _protoSerializables;

    public IMapper Mapper => _mapper ?? throw new InvalidOperationException("[NullGuard] Return value of property 'AutoMapper.IMapper Util.Serialization.AnyFactory::Mapper()' is null.");
    public IEnumerable<Type> AllTypes => _protoSerializables.Keys ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<System.Type> Util.Serialization.AnyFactory::AllTypes()' is null.");

    public AnyFactory(IMapper mapper)
    {
        if (mapper == null)
            throw new ArgumentNullException(nameof(mapper));
        _protoSerializables = new Dictionary<Type, SspAnySerializableInfo>();
        _mapper = mapper;
        // The registry is filled once here; types in assemblies loaded later are absent unless
        // LoadTypes is called again.
        LoadTypes();
    }

    /// <summary>
    /// Load all types that have the <see cref="AnyMapAttribute"/> attribute
    /// </summary>
    public void LoadTypes()
    {
        // Dynamic assemblies are skipped because their types cannot be enumerated this way.
        var assemblies = AppDomain.CurrentDomain.GetAssemblies().Where(asm => !asm.IsDynamic);
        foreach (Assembly asm in assemblies)
        {
            var typesWithAttrs = asm.GetTypes().Select(t => (attr: t.GetCustomAttribute<AnyMapAttribute>(), t));
            foreach ((AnyMapAttribute? attr, Type type) in typesWithAttrs)
            {
                if (attr == null)
                    continue;
                
                // make sure we don't have a duplicate before saving it
                var other = _protoSerializables.Values.FirstOrDefault(s => attr.Guid == s.Guid);
                if (other != null)
                    throw new Exception($"Type {type} has same guid as {other.Type} ({attr.Guid})");
                
                var messageType = attr.SrcType;
                // A SrcType must implement IMessage, because loading reads its static Parser and
                // Save casts to IMessage.
                if (messageType != null && messageType.GetInterfaces().All(iface => iface != typeof(IMessage)))
                    throw new Exception($"The type {messageType} must be a protobuf type to be loaded from an SspAny.");
                // Add throws if a type is registered twice, for example when LoadTypes runs again.
                _protoSerializables.Add(type, new SspAnySerializableInfo(type, attr.Guid, messageType));
            }
        }
    }

    /// <summary>
    /// Get what the provided type's <see cref="Guid"/> is
    /// </summary>
    /// <param name="t">A type that this factory can instantiate (must have <see cref="AnyMapAttribute"/>)</param>
    /// <returns>The <see cref="Guid"/></returns>
    /// <exception cref="ArgumentException">If <paramref name="t"/> is not serializable with the <see cref="AnyFactory"/></exception>
    public Guid GetGuidFromType(Type t)
    {
        if (t == null)
            throw new ArgumentNullException(nameof(t));
        if (IsAnySerializable(t))
            return _protoSerializables[t].Guid;
        throw new System.ArgumentException($"Type {t.FullName} is not a proto serializable type.");
    }

    /// <summary>
    /// Get the type that corresponds to the provided <paramref name="guid"/>.
    /// </summary>
    /// <param name="guid">The guid to check against this factories serializable types.</param>
    /// <returns>The type of the object to be created.</returns>
    /// <exception cref="ArgumentException">If there is no <see cref="Type"/> registered with the corresponding <paramref name="guid"/>.</exception>
    public Type GetTypeFromGuid(Guid guid)
    {
        // Throws if two entries share the GUID; LoadTypes prevents that.
        Type? type = _protoSerializables.SingleOrDefault(t => t.Value.Guid.Equals(guid)).Key;
        if (type == null)
            throw new System.ArgumentException($"There is no type registered with guid {guid}");
        return type ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Type Util.Serialization.AnyFactory::GetTypeFromGuid(System.Guid)' is null.");
    }

    /// <summary>
    /// Creates an instance of the provided type using the default constructor.
    /// </summary>
    /// <param name="type">The type to create an instance of.</param>
    /// <returns>The creted instance of the provided type</returns>
    /// <exception cref="ArgumentException">If the provided type cannot be created generically.</exception>
    public object CreateInstance(Type type)
    {
        if (type == null)
            throw new ArgumentNullException(nameof(type));
        object instance = Activator.CreateInstance(type) ?? throw new Exception($"Failed to create object of type {type}");
        return instance ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Object Util.Serialization.AnyFactory::CreateInstance(System.Type)' is null.");
    }

    /// <summary>
    /// Creates an instance of the provided type using the provided parameters.
    /// </summary>
    /// <remarks>
    /// Only types registered with <see cref="AnyMapAttribute"/> can be created with this method.
    /// </remarks>
    /// <param name="type">The type to create an instance of.</param>
    /// <returns>The creted instance of the provided type</returns>
    /// <exception cref="ArgumentException">If the provided type cannot be created generically.</exception>
    public object CreateAndLoad(Type type, SspTypeDatas? data, params object[] args)
    {
        if (type == null)
            throw new ArgumentNullException(nameof(type));
        if (args == null)
            throw new ArgumentNullException(nameof(args));
        // Throws KeyNotFoundException for unregistered types, not ArgumentException.
        SspAnySerializableInfo info = _protoSerializables[type];
        object instance = Activator.CreateInstance(info.Type, args) ?? throw new Exception($"Failed to create object of type {info.Type}");
        if (data != null)
            Load(instance, data);
        return instance ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Object Util.Serialization.AnyFactory::CreateAndLoad(System.Type,Protos.SspTypeDatas,System.Object[])' is null.");
    }
    
    public void Load(object dest, ByteString data)
    {
        if (dest == null)
            throw new ArgumentNullException(nameof(dest));
        if (data == null)
            throw new ArgumentNullException(nameof(data));
        Type type = dest.GetType();
        if (!IsAnySerializable(type))
            throw new ArgumentException($"The dest object of type {type} is not SspAnySerializable!");

        // if there was no data for this type, do not load
        if (data.IsEmpty)
            return;
        
        SspAnySerializableInfo info = _protoSerializables[type];
        if (info.MessageType == null)
            throw new Exception($"{type} was SspSerializable and got some data to load but no message type to load as!");
        
        // Protobuf-generated messages expose a static Parser property.
        object parser = info.MessageType.GetProperty("Parser")?.GetValue(null) ?? throw new Exception("Not expected");
        IMessage message = ((MessageParser) parser).ParseFrom(data);
        // Order is before-hook, map, then after-hook.
        RunBeforeLoadMethod(dest, info.MessageType, message);
        Mapper.Map(message, dest, info.MessageType, type);
        RunAfterLoadMethod(dest, info.MessageType, message);
    }

    public void Load(object dest, SspTypeDatas binaryData)
    {
        if (dest == null)
            throw new ArgumentNullException(nameof(dest));
        if (binaryData == null)
            throw new ArgumentNullException(nameof(binaryData));
        Type destType = dest.GetType();
        var binDataGuidDto = binaryData.Type;
        if (binDataGuidDto == null)
        {
            Log.LogError("Type guid was null in binary data!");
            throw new ArgumentException($"Type guid was null in binaryData");
        }
        var bytesGuid = binDataGuidDto.ToGuid();
        // Only the most derived type's GUID must match; base-level payloads are matched per type
        // below.
        var destGuid = GetGuidFromType(destType);
        if (bytesGuid != destGuid)
        {
            throw new ArgumentException($"Type diff: {bytesGuid} was saved but trying to load as {destGuid} ({destType.Name}).");
        }

        var newToOldHierarchy = GetTypeHierarchy(destType);

        // Throws for an unknown GUID or a duplicate type entry.
        var typeDatas = binaryData.Datas.ToDictionary(d => GetTypeFromGuid(d.TypeGuid.ToGuid()), d => d.Data);
        foreach (Type typeInHierarchy in newToOldHierarchy)
        {
            // Levels that saved nothing parse from empty bytes, so they get default values.
            ByteString serializedMessage = typeDatas.ContainsKey(typeInHierarchy) ? typeDatas[typeInHierarchy] : ByteString.Empty;
            
            SspAnySerializableInfo info = _protoSerializables[typeInHierarchy];
            Type? messageType = info.MessageType;
            if (messageType == null)
            {
                // A level without a message type is allowed only as the most derived type.
                if (typeInHierarchy != newToOldHierarchy.Last())
                    throw new Exception("Only the last type in the hierarchy may have no serialization data?");
                continue; // last type can have no content if no properties match it
            }
            
            object parser = messageType.GetProperty("Parser")?.GetValue(null) ?? throw new Exception("Not expected");
            IMessage message = ((MessageParser) parser).ParseFrom(serializedMessage);
            
            RunBeforeLoadMethod(dest, messageType, message);
            // With a custom load, the mapper and after-hook are skipped, but the before-hook has
            // already run.
            if (RunCustomLoadIfDefined(dest, message))
                continue; // skip running templated after load logic
            // Maps as this level's type, using the level's message type as source, as Save does.
            Mapper.Map(message, dest, info.MessageType, typeInHierarchy);
            RunAfterLoadMethod(dest, messageType, message);
        }
    }

    private void RunBeforeLoadMethod(object dest, Type messageType, IMessage data)
    {
        Type mapLogicType = typeof(IHaveBeforeMapLogic<>).MakeGenericType(messageType);
        if (!mapLogicType.IsInstanceOfType(dest))
            return;
        // Called by reflection because the message type is known only at run time.
        mapLogicType.GetMethods().Single(m => m.Name == nameof(IHaveBeforeMapLogic<IMessage>.OnMapping)).Invoke(dest, new object[] { data });
    }
    
    private void RunAfterLoadMethod(object dest, Type messageType, IMessage data)
    {
        Type mapLogicType = typeof(IHaveAfterMapLogic<>).MakeGenericType(messageType);
        if (!mapLogicType.IsInstanceOfType(dest))
            return;
        mapLogicType.GetMethods().Single(m => m.Name == nameof(IHaveAfterMapLogic<IMessage>.OnMapped)).Invoke(dest, new object[] { data });
    }

    private bool RunCustomLoadIfDefined(object dest, IMessage loaded)
    {
        Type messageType = loaded.GetType();
        Type mapLogicType = typeof(IOverrideMap<>).MakeGenericType(messageType);
        if (!mapLogicType.IsInstanceOfType(dest))
            return false;
        // The custom load receives the mapper and the parsed message.
        mapLogicType.GetMethods().Single(m => m.Name == nameof(IOverrideMap<IMessage>.CustomLoad)).Invoke(dest, new object[] { Mapper, loaded });
        return true;
    }
    
    public SspTypeDatas Save(object src)
    {
        if (src == null)
            throw new ArgumentNullException(nameof(src));
        Type srcType = src.GetType();
        // Base types come first, so base properties are saved before derived ones.
        var orderedProtoHierarchy = GetTypeHierarchy(srcType);

        SspTypeDatas typeDatas = new SspTypeDatas();
        // The root GUID identifies the concrete type for Load to check.
        typeDatas.Type = GetGuidFromType(srcType).ToSerializable();
        foreach (Type protoType in orderedProtoHierarchy)
        {
            SspAnySerializableInfo info = _protoSerializables[protoType];
            if (info.MessageType == null)
                continue;
            IMessage saved = (IMessage) CreateInstance(info.MessageType);

            // A custom save replaces mapping for this level entirely.
            if (!DoCustomSaveIfExists(src, saved))
                Mapper.Map(src, saved, protoType, info.MessageType);
            ByteString serialized = saved.ToByteString();

            // Empty messages are omitted; Load treats missing levels as empty.
            if (!serialized.IsEmpty)
                typeDatas.Datas.Add(new TypeData() { Data = serialized, TypeGuid = GetGuidFromType(protoType).ToSerializable() });
        }

        return typeDatas ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Protos.SspTypeDatas Util.Serialization.AnyFactory::Save(System.Object)' is null.");
    }

    private bool DoCustomSaveIfExists(object src, IMessage saved)
    {
        Type messageType = saved.GetType();
        Type saveLogicType = typeof(IOverrideMap<>).MakeGenericType(messageType);
        if (!saveLogicType.IsInstanceOfType(src))
            return false;
        saveLogicType.GetMethods().Single(m => m.Name == nameof(IOverrideMap<IMessage>.CustomSave)).Invoke(src, new object[] { Mapper, saved });
        return true;
    }

    /// <summary>
    /// Checks for any number of serializable types starting at <paramref name="srcType"/>
    /// searching up the base tree until there are none left. <paramref name="srcType"/> should be the
    /// most derived type being saved or loaded.
    /// </summary>
    /// <remarks>
    /// The most derived type may have <see cref="SspAnySerializableInfo.MessageType"/><c>==null</c>, which
    /// indicates that it has no <see cref="IMessage"/> data to store - and it will come last in the list which performs
    /// proper ordering for the properties to be mapped.
    /// </remarks>
    /// <param name="srcType">The type to start searching at. The most derived type in a lineage</param>
    /// <returns>A list of the types that are all in the provided lineage, base types first.</returns>
    private List<Type> GetTypeHierarchy(Type srcType)
    {
        // note that we ALWAYS need the src type to be in here, so the last type has a message type of nothing stored
        List<Type> protoHierarchy = new List<Type>(1) { srcType };
        // Walk toward object collecting registered ancestors that carry a message type.
        Type type = srcType;
        while (true)
        {
            // note that we ALWAYS want to stop at object
            type = type.BaseType!;
            // instead of checking this in the while loop, just do it here so we can identify a hierarchy which did not go to object
            if (type == typeof(object))
                break;
            // Only interfaces, pointers and similar types have a null base, and those cannot reach
            // this loop through registered types.
            if (type == null)
                throw new Exception("Must go to object before null, so this can never happen.");
            if (HasSerializationData(type))
            {
                protoHierarchy.Add(type);
            }
        }
        // Reversed so the list runs base first, with srcType last.
        protoHierarchy.Reverse();
        return protoHierarchy;
    }

    public bool IsAnySerializable(Type type)
    {
        if (type == null)
            throw new ArgumentNullException(nameof(type));
        return _protoSerializables.ContainsKey(type);
    }

    public bool HasSerializationData(Type type)
    {
        if (type == null)
            throw new ArgumentNullException(nameof(type));
        // Registered types without a SrcType count as serializable but have no data.
        return _protoSerializables.ContainsKey(type) && _protoSerializables[type].HasData;
    }

    /// <summary>
    /// Converts a type into its serializable guid.
    /// </summary>
    /// <param name="source">The object to convert</param>
    /// <param name="destination">The destination <see cref="Guid_DTO"/> to convert into</param>
    /// <param name="context">The resolution context to use (unused)</param>
    /// <returns>The <see cref="Guid"/></returns>
    public Guid_DTO Convert(Type source, Guid_DTO destination, ResolutionContext context)
    {
        if (source == null)
            throw new ArgumentNullException(nameof(source));
        if (context == null)
            throw new ArgumentNullException(nameof(context));
        Guid_DTO serializable = GetGuidFromType(source).ToSerializable();
        
        // A null destination is replaced; an existing one is merged into and returned.
        if (destination == null)
            destination = serializable;
        else
            destination.MergeFrom(serializable);

        return destination ?? throw new InvalidOperationException("[NullGuard] Return value of method 'Protos.Guid_DTO Util.Serialization.AnyFactory::Convert(System.Type,Protos.Guid_DTO,AutoMapper.ResolutionContext)' is null.");
    }

    /// <summary>
    /// Converts a serializable <see cref="Guid_DTO"/> into its <see cref="Type"/> based on the <see cref="AnyMapAttribute"/> attributes in the loaded assemblies.
    /// </summary>
    /// <param name="source">The object to convert</param>
    /// <param name="destination">The destination <see cref="Type"/> to convert into</param>
    /// <param name="context">The resolution context to use (unused)</param>
    /// <returns>The <see cref="Type"/></returns>
    public Type Convert(Guid_DTO source, Type destination, ResolutionContext context)
    {
        if (source == null)
            throw new ArgumentNullException(nameof(source));
        if (context == null)
            throw new ArgumentNullException(nameof(context));
        // GetTypeFromGuid throws for unknown GUIDs, so this never returns null.
        return GetTypeFromGuid(source.ToGuid()) ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.Type Util.Serialization.AnyFactory::Convert(Protos.Guid_DTO,System.Type,AutoMapper.ResolutionContext)' is null.");
    }
}
