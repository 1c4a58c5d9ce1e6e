/*
 * Structured notification text that converts implicitly to a string of compact camelCase JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Elvelio.Channels.Notifications.Core;

public class NotificationContent
{
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public NotificationContent(string identifier, params NotificationContentParameter[] parameters)
    {
        Identifier = identifier;
        Parameters = parameters;
    }

    public required string Identifier { get; init; }

    public required NotificationContentParameter[] Parameters { get; init; }

    private static readonly JsonSerializerSettings SerializerSettings = new()
    {
        ContractResolver = new CamelCasePropertyNamesContractResolver(),
        Formatting = Formatting.None
    };

    /// <summary>
    /// Example: new NotificationContent("a", new("n", "1")) converts to
    /// {"identifier":"a","parameters":[{"name":"n","value":"1"}]}, and with no parameters the array
    /// is empty.
    /// </summary>
    public static implicit operator string(NotificationContent content) => JsonConvert.SerializeObject(content, SerializerSettings);
}
