/*
 * Converts ISerializableData objects to UTF-8 JSON bytes and back. Writing asks the object for its
 * ISerialization and stores it with type names embedded. Reading restores that ISerialization from
 * those names and calls its Deserialize to rebuild the data object. Both directions take their
 * settings from GetSerializerSettings, so they agree on camel-case names, enum strings and type
 * handling. The nested binder checks every type name a payload carries.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Elvelio.Tools.Serialization;

public static class SerializationExtensions
{
    private static readonly Encoding Encoding = Encoding.UTF8;
    private static readonly ProgramTypesSerializationBinder SerializationBinder = new();

    public static string SerializeToJson<TSerializableType>(this TSerializableType serializable)
        where TSerializableType : ISerializableData
    {
        var serialization = serializable.GetSerialization();
        var settings = GetSerializerSettings();
        // The ISerialization, not the data object, is written, so its concrete type name is what
        // reading later resolves.
        return JsonConvert.SerializeObject(serialization, Formatting.None, settings);
    }
    
    public static byte[] SerializeToByteArray<TSerializableType>(this TSerializableType serializable)
        where TSerializableType : ISerializableData
    {
        var payload = serializable.SerializeToJson();
        return Encoding.GetBytes(payload);
    }

    public static byte[][] SerializeToByteArray<TSerializableType>(
        this IEnumerable<TSerializableType> serializableCollection)
        where TSerializableType : ISerializableData =>
        serializableCollection.Select(SerializeToByteArray<TSerializableType>).ToArray();

    public static TSerializableType Deserialize<TSerializableType>(this byte[] serializedData)
        where TSerializableType : ISerializableData
    {
        var payload = Encoding.GetString(serializedData);
        var settings = GetSerializerSettings();
        // The payload's embedded type name selects the concrete class; a literal null payload
        // yields null and is turned into an exception here.
        var serialization = JsonConvert.DeserializeObject<ISerialization>(payload, settings)
            ?? throw new InvalidOperationException("Couldn't deserialize data");
        // A payload describing another data type fails this cast with InvalidCastException.
        return (TSerializableType)serialization.Deserialize();
    }

    public static IEnumerable<TSerializableType> Deserialize<TSerializableType>(
        this IEnumerable<byte[]> serializedData)
        where TSerializableType : ISerializableData =>
        serializedData.Select(Deserialize<TSerializableType>);

    /// <summary>
    /// Fresh settings per call; only the stateless binder instance is shared.
    /// </summary>
    private static JsonSerializerSettings GetSerializerSettings() =>
        new()
        {
            TypeNameHandling = TypeNameHandling.All,
            SerializationBinder = SerializationBinder,
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            Converters = { new StringEnumConverter() }
        };

    /// <summary>
    ///     Binds only the program's own types, value types, strings, arrays and generic collections of them,
    ///     so that a payload can't name any other type to be instantiated.
    /// </summary>
    private sealed class ProgramTypesSerializationBinder : DefaultSerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            var type = base.BindToType(assemblyName, typeName);
            return IsAllowed(type) ? type : throw new JsonSerializationException($"Type '{typeName}' isn't allowed in serialized data");
        }

        private static bool IsAllowed(Type type) =>
            type.IsArray
                ? IsAllowed(type.GetElementType())
                : (type.IsValueType || type == typeof(string) || type.Assembly == typeof(ISerialization).Assembly
                   || type.Namespace == "System.Collections.Generic")
                  && type.GetGenericArguments().All(IsAllowed);
    }
}
