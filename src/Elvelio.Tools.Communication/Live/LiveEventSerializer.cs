using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Elvelio.Tools.Communication.Live;

/// <summary>
///     Helper methods to serialize data related to live events.
/// </summary>
public static class LiveEventSerializer
{
    /// <summary>
    ///     Serializes payload objects for live events.
    /// </summary>
    /// <param name="data">The object to serialize.</param>
    /// <returns>The serialized string of the object.</returns>
    public static string Serialize(object data)
    {
        // These settings fix the payload wire format. Property names become camelCase (OrderId
        // becomes "orderId"), DateTime values are converted to UTC, and enums are written as their
        // names instead of numbers. Changing any of them changes what receivers have to parse.
        return JsonConvert.SerializeObject(data, new JsonSerializerSettings
                                                 {
                                                     ContractResolver    = new CamelCasePropertyNamesContractResolver(),
                                                     DateTimeZoneHandling = DateTimeZoneHandling.Utc,
                                                     Converters = new List<JsonConverter>
                                                                  {
                                                                      new StringEnumConverter()
                                                                  }
                                                 });
    }
}
