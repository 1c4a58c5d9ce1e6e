/*
 * Name and value pair passed to NotificationContent; it is serialized as a JSON object with the
 * camelCase keys name and value.
 */
namespace Elvelio.Channels.Notifications.Core;

public class NotificationContentParameter
{
    [System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
    public NotificationContentParameter(string name, string value)
    {
        Name = name;
        Value = value;
    }

    public required string Name { get; init; }

    public required string Value { get; init; }
}
