/*
 * Keeps a registry, built once at construction, of every type in the loaded non-dynamic assemblies
 * that carries AnyMapAttribute, with its unique GUID and optional protobuf message type. Save
 * splits an object into one protobuf message per registered level of its class hierarchy, base
 * first. It tags each non-empty payload with that level's GUID and the whole result with the
 * concrete type's GUID. Load reverses this: it checks the concrete GUID, parses each level's bytes
 * and maps them into the object with AutoMapper, running before, after and custom-load hooks found
 * by reflection. The Convert methods translate between Type and Guid_DTO through the same
 * registry.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using AutoMapper;
using Google.Protobuf;
using Protos;
using System.Reflection;
using Util.Serialization.Attributes;

// ReSharper disable NullableWarningSuppressionIsUsed

namespace Util.Serialization
{
    public class AnyFactory : IAnyFactory, ITypeLocator
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly IMapper mapper;
        /// <summary>
        /// The constructor rejects null and the field is readonly, so this returns the injected
        /// mapper that all Load, Save and hook calls use.
        /// </summary>
        public IMapper Mapper => mapper ?? throw new InvalidOperationException();

        /// <summary>
        /// Registry keyed by the attributed type; LoadTypes keeps the GUIDs in its values unique,
        /// which GetTypeFromGuid relies on when it searches them.
        /// </summary>
        private readonly Dictionary<Type, SspAnySerializableInfo> _protoSerializables;

        public IEnumerable<Type> AllTypes => _protoSerializables.Keys ?? throw new InvalidOperationException();

        /// <summary>
        /// Registration record for one attributed type; a null MessageType means the type has no
        /// data of its own, and Save skips it.
        /// </summary>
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

        /// <summary>
        /// Assemblies are scanned right away, so only those already loaded into the current
        /// AppDomain get registered; a GUID clash or a non-protobuf source type makes construction
        /// throw.
        /// </summary>
        public AnyFactory(AutoMapper.IMapper mapper)
        {
            if (mapper == null) throw new ArgumentNullException(nameof(mapper));

            _protoSerializables = new Dictionary<Type, SspAnySerializableInfo>();
            this.mapper = mapper;
            LoadTypes();
        }

        /// <summary>
        /// For each attributed type, rejects a GUID already in the registry, then a source type
        /// that is not an IMessage, then registers it. Calling it again on a filled registry throws
        /// at the first type found, because its GUID is already present.
        /// </summary>
        public void LoadTypes()
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Where(asm => !asm.IsDynamic))
            {
                foreach (var (attr, type) in asm.GetTypes().Select(t => (t.GetCustomAttribute<AnyMapAttribute>(), t)))
                {
                    if (attr is null)
                        continue;

                    // Linear search over registered values; two types with one GUID would make
                    // GetTypeFromGuid ambiguous, so loading stops at the second one found.
                    var sameGuid = _protoSerializables.Values.FirstOrDefault(s => attr.Guid == s.Guid);
                    if (sameGuid != null)
                    {
                        throw new Exception($"Type {type} has same guid as {sameGuid.Type} ({attr.Guid})");
                    }

                    var protoType = attr.SrcType;
                    // A null SrcType is allowed and registers a type without data; otherwise the
                    // type must list IMessage among its interfaces.
                    if (protoType != null && protoType.GetInterfaces().All(iface => iface != typeof(IMessage)))
                        throw new Exception(
                            $"The type {protoType} must " +
                            "be a protobuf type to be loaded from an SspAny.");

                    _protoSerializables.Add(type,
                        new SspAnySerializableInfo(type, attr.Guid, protoType));
                }
            }
        }

        /// <summary>
        /// Throws ArgumentException for any unregistered type, which makes this the registration
        /// check for Save and for Load of SspTypeDatas.
        /// </summary>
        public Guid GetGuidFromType(Type t)
        {
            if (t == null) throw new ArgumentNullException(nameof(t));
            if (IsAnySerializable(t))
                return _protoSerializables[t].Guid;
            throw new ArgumentException("Type " + t.FullName + " is not a proto serializable type.");
        }

        /// <summary>
        /// When no value matches, SingleOrDefault yields a default pair whose Key is null, and the
        /// ?? turns that into an ArgumentException.
        /// </summary>
        public Type GetTypeFromGuid(Guid guid)
        {
            var type = _protoSerializables
                           .SingleOrDefault(t => t.Value.Guid.Equals(guid)).Key ??
                       throw new ArgumentException($"There is no type registered with guid {guid}");
            return type ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Needs a public parameterless constructor; Save uses it to create an empty protobuf
        /// message for each level.
        /// </summary>
        public object CreateInstance(Type type)
        {
            if (type is null) throw new ArgumentNullException(nameof(type));
            return (object) (Activator.CreateInstance(type) ?? throw new Exception($"Failed to create object of type {type}")) ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an unregistered type before
        /// anything is created; args go to the matching constructor, and null data returns the bare
        /// instance.
        /// </summary>
        public object CreateAndLoad(Type type, SspTypeDatas? data, params object[] args)
        {
            if (type is null) throw new ArgumentNullException(nameof(type));
            if (args is null) throw new ArgumentNullException(nameof(args));
            var info = _protoSerializables[type];
            var dest = Activator.CreateInstance(info.Type, args) ??
                       throw new Exception($"Failed to create object of type {info.Type}");
            if (data != null)
                Load(dest, data);
            return dest ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Single-message load with no hierarchy: parses data as the message type registered for
        /// the object's exact type and maps it in between the before and after hooks; IOverrideMap
        /// is not consulted.
        /// </summary>
        public void Load(object dest, ByteString data)
        {
            if (dest is null) throw new ArgumentNullException(nameof(dest));
            if (data is null) throw new ArgumentNullException(nameof(data));
            var destType = dest.GetType();
            if (!IsAnySerializable(destType))
                throw new ArgumentException($"The dest object of type {destType} is not SspAnySerializable!");
            // Empty data returns before the message type is checked, so a type without data
            // accepts an empty payload.
            if (data.IsEmpty)
                return;

            var typeInfo = _protoSerializables[destType];

            if (typeInfo.MessageType == null)
                throw new Exception($"{destType} was SspSerializable and got some data to load but no message type to load as!");

            // Generated protobuf classes expose their parser as a static Parser property, read
            // here by reflection with a null instance.
            if (!(typeInfo.MessageType.GetProperty("Parser")?.GetValue(null) is MessageParser messageParser))
            {
                throw new Exception("Not expected");
            }
            var loadedData = messageParser.ParseFrom(data);
            
            RunBeforeLoadMethod(dest, typeInfo.MessageType, loadedData);
            
            Mapper.Map(loadedData, dest, typeInfo.MessageType, destType);
            
            RunAfterLoadMethod(dest, typeInfo.MessageType, loadedData);
        }

        /// <summary>
        /// Loads what Save produced: the stored concrete GUID must equal dest's registered GUID,
        /// then each level, base first, is filled from the payload tagged with its GUID.
        /// </summary>
        public void Load(object dest, SspTypeDatas binaryData)
        {
            if (dest == null) throw new ArgumentNullException(nameof(dest));
            if (binaryData == null) throw new ArgumentNullException(nameof(binaryData));
            var destType = dest.GetType();
            if (binaryData.Type == null) {
                Log.Error("Type guid was null in binary data!");
                throw new ArgumentException("Type guid was null in binaryData");
            }

            var saveGuid = binaryData.Type.ToGuid(); //typeof(Dest) == Guid(Saved)
            var expectedGuid = GetGuidFromType(destType);

            if (saveGuid != expectedGuid)
            {
                throw new ArgumentException($"Type diff: {saveGuid} was saved but trying to load as {expectedGuid} ({destType.Name}).");
            }

            // Base-first list, e.g. [A, C] for C : B : A where only A and C have messages.
            var typeHierarchy = GetTypeHierarchy(destType);

            //Get the saved data for this type
            var savedData = binaryData.Datas
                                      .ToDictionary(
                                           d => GetTypeFromGuid(d.TypeGuid.ToGuid()),
                                           d => d.Data);

            // Payloads are keyed by resolving each stored GUID to its type, so an unknown GUID
            // throws ArgumentException and two payloads for one type make ToDictionary throw.
            foreach (var type in typeHierarchy)
            {
                // Save omits levels whose message serialized to nothing, so a missing payload
                // becomes empty bytes; these parse to a default message, which is still mapped
                // into dest.
                ByteString data = savedData.ContainsKey(type) ? savedData[type] : ByteString.Empty;
                var typeInfo = _protoSerializables[type];
                var protoType = typeInfo.MessageType;
                // A level without a message type is skipped; only the concrete type, which is
                // last, may be such a level.
                if (protoType == null)
                {
                    if (type != typeHierarchy.Last())
                    {
                        throw new Exception("Only the last type in the hierarchy may have no serialization data?");
                    }
                    continue;
                }

                if (!(protoType.GetProperty("Parser")?.GetValue(null) is MessageParser messageParser))
                {
                    throw new Exception("Not expected");
                }
                var loadedTypeData = messageParser.ParseFrom(data);

                RunBeforeLoadMethod(dest, protoType, loadedTypeData);

                // If dest implements IOverrideMap for this message, CustomLoad replaces the
                // AutoMapper step and the after-hook does not run for this level; the before-hook
                // has already run.
                if (RunCustomLoadIfDefined(dest, loadedTypeData))
                    continue;
                
                Mapper.Map(loadedTypeData, dest, typeInfo.MessageType, type);
                
                RunAfterLoadMethod(dest, protoType, loadedTypeData);
            }
        }

        /// <summary>
        /// dest must implement IHaveBeforeMapLogic closed over this exact message type; OnMapping
        /// is found by name and invoked with the parsed message.
        /// </summary>
        private void RunBeforeLoadMethod(object dest, Type messageType, IMessage data)
        {
            var beforeMapType = typeof(IHaveBeforeMapLogic<>).MakeGenericType(messageType);
            if (beforeMapType.IsInstanceOfType(dest)) // Check if the dest implements IHaveBeforeMapLogic
            {
                var method = beforeMapType.GetMethods().Single(m => m.Name == nameof(IHaveBeforeMapLogic<IMessage>.OnMapping));
                method.Invoke(dest, new object[] { data });
            }
        }
        /// <summary>
        /// Same lookup as the before-hook, calling OnMapped once mapping is done.
        /// </summary>
        private void RunAfterLoadMethod(object dest, Type messageType, IMessage data)
        {
            var afterMapType = typeof(IHaveAfterMapLogic<>).MakeGenericType(messageType);
            if (afterMapType.IsInstanceOfType(dest)) // Check if the dest implements IHaveAfterMapLogic
            {
                var method = afterMapType.GetMethods().Single(m => m.Name == nameof(IHaveAfterMapLogic<IMessage>.OnMapped));
                method.Invoke(dest, new object[] {data});
            }
        }
        /// <summary>
        /// Closes IOverrideMap over the parsed message's runtime type; true tells the caller to
        /// skip its own mapping and after-hook.
        /// </summary>
        private bool RunCustomLoadIfDefined(object dest, IMessage loaded)
        {
			var msgType = loaded.GetType();
            var customLoadType = typeof(IOverrideMap<>).MakeGenericType(msgType);
			if (customLoadType.IsInstanceOfType(dest))
			{
				var method = customLoadType.GetMethods().Single(m => m.Name == nameof(IOverrideMap<IMessage>.CustomLoad));
				method.Invoke(dest, new object[] { Mapper, loaded });
                return true;
			}
            return false;
        }

        /// <summary>
        /// Writes the concrete type's GUID, then one payload for each level that has a message
        /// type, base first; throws ArgumentException if the concrete type is unregistered.
        /// </summary>
        public SspTypeDatas Save(object src)
        {
            if (src == null) throw new ArgumentNullException(nameof(src));
            var srcType = src.GetType();
            var typesInHierarchy = GetTypeHierarchy(srcType);
            var result = new SspTypeDatas
            {
                Type = GetGuidFromType(srcType).ToSerializable()
            };

            foreach (var type in typesInHierarchy)
            {
                var info = _protoSerializables[type];
                if (info.MessageType == null) continue;
                var saved = (IMessage)CreateInstance(info.MessageType);

                // A custom save fills the fresh message itself; otherwise AutoMapper copies from
                // src viewed as this level's type.
                if (!DoCustomSaveIfExists(src, saved))
                {
                    Mapper.Map(src, saved, type, info.MessageType);
                }

                var saveResult = saved.ToByteString();
                // A message whose fields are all default serializes to zero bytes; such levels are
                // left out, and Load maps them from empty bytes instead.
                if (saveResult.IsEmpty)
                {
                    continue;
                }

                result.Datas.Add(new TypeData
                {
                    Data = saveResult,
                    TypeGuid = GetGuidFromType(type).ToSerializable()
                });
            }

            return result ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Mirrors RunCustomLoadIfDefined: src must implement IOverrideMap closed over the new
        /// message's type, and CustomSave gets the mapper and the empty message to fill.
        /// </summary>
        private bool DoCustomSaveIfExists(object src, IMessage saved)
        {
            var savedType = saved.GetType();
            var customSaveType = typeof(IOverrideMap<>).MakeGenericType(savedType);
            if (customSaveType.IsInstanceOfType(src))
            {
                var method = customSaveType.GetMethods().Single(m => m.Name == nameof(IOverrideMap<IMessage>.CustomSave));
                method.Invoke(src, new object[] { Mapper, saved });
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds srcType unconditionally, then walks base classes up to but excluding object, adding
        /// only those with a message type and walking past the rest. C : B : A with messages on A
        /// and C collects [C, A].
        /// </summary>
        private List<Type> GetTypeHierarchy(Type srcType)
        {
            var typesInHierarchy = new List<Type> {srcType};

            var type = srcType; 
            while (true)
            {
                type = type.BaseType;
                if (type == typeof(object))
                {
                    break;
                }
                if (type == null) throw new Exception("Must go to object before null, so this can never happen.");
                if (HasSerializationData(type))
                    typesInHierarchy.Add(type);
            }
            // Base first, so base levels are saved and loaded before derived ones.
            typesInHierarchy.Reverse();

            return typesInHierarchy;
        }

        /// <summary>
        /// True for any registered type, with or without a message type.
        /// </summary>
        public bool IsAnySerializable(Type type)
        {
            if (type is null) throw new ArgumentNullException(nameof(type));
            return _protoSerializables.ContainsKey(type);
        }

        /// <summary>
        /// True only for registered types that also have a message type; GetTypeHierarchy uses this
        /// to pick base levels.
        /// </summary>
        public bool HasSerializationData(Type type)
        {
            if (type is null) throw new ArgumentNullException(nameof(type));
            return _protoSerializables.ContainsKey(type) && _protoSerializables[type].HasData;
        }

        private static readonly Util.Logging.ILogger Log = Util.Logging.Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!);

        /// <summary>
        /// Type-to-GUID converter in AutoMapper's converter shape; an existing destination gets the
        /// 16 bytes through MergeFrom, which overwrites its bytes field because the new value is
        /// non-empty.
        /// </summary>
        public Guid_DTO Convert(Type source, Guid_DTO? destination, ResolutionContext context)
        {
            if (source is null) throw new ArgumentNullException(nameof(source));
            if (context is null) throw new ArgumentNullException(nameof(context));
            var guid = GetGuidFromType(source).ToSerializable();

            if (destination == null)
            {
                destination = guid;
            }
            else
                destination.MergeFrom(guid);
            return destination ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// The destination argument is ignored; a payload that is not 16 bytes long throws in
        /// ToGuid, and an unknown GUID throws ArgumentException.
        /// </summary>
        public Type Convert(Guid_DTO source, Type destination, ResolutionContext context)
        {
            if (source is null) throw new ArgumentNullException(nameof(source));
            if (context is null) throw new ArgumentNullException(nameof(context));
            return GetTypeFromGuid(source.ToGuid()) ?? throw new InvalidOperationException();
        }
    }
}
