/*
 * Round-trips each serializable model, event and live-event wrapper through the byte-array
 * serialization extensions, then compares the copy's runtime type and Newtonsoft JSON with the
 * original's. Samples builds every instance from four fixed ids and one UTC timestamp, and
 * Serializables hands them to the theory one case at a time. The other tests check three things.
 * Deserialization rejects a payload whose embedded type name was swapped, rejects a JSON null, and
 * drops malformed contour vertices when a drop is converted from its serialization form.
 */
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Assets;
using Elvelio.Appliances.Core.Calibration;
using Elvelio.Appliances.Core.Errors;
using Elvelio.Appliances.Core.Events;
using Elvelio.Appliances.Core.Parameters.Belravik;
using Elvelio.Appliances.Core.Requests.Calibrations;
using Elvelio.Appliances.Core.Security;
using Elvelio.Appliances.Core.Status;
using Elvelio.Appliances.Core.Status.Belravik;
using Elvelio.Assets.Core;
using Elvelio.Assets.Core.Events;
using Elvelio.Channels.Notifications.Core;
using Elvelio.Channels.Notifications.Core.Events;
using Elvelio.Channels.SignalR.Scopes;
using Elvelio.Tools.Communication;
using Elvelio.Tools.Communication.Live;
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Serialization;
using Newtonsoft.Json;

namespace Paprika.Application.Installer.Tests;

/// <summary>
/// Fixed values make each serialized form deterministic, which the JSON comparison relies on. The
/// expression-bodied members build a new instance on every access, so no sample is shared or
/// mutated between cases.
/// </summary>
internal static class Samples
{
    /// <summary>
    /// Four distinct ids reused across every sample, so references between objects, such as a
    /// slot's ApplianceId and SlotGroupId, point at the ids of the other samples.
    /// </summary>
    public static readonly Guid A = new("aaaaaaaa-0000-0000-0000-000000000001"), B = new("bbbbbbbb-0000-0000-0000-000000000002"),
        C = new("cccccccc-0000-0000-0000-000000000003"), D = new("dddddddd-0000-0000-0000-000000000004");
    /// <summary>
    /// UTC kind is set explicitly so the timestamp cannot shift between serialization and
    /// deserialization.
    /// </summary>
    public static readonly DateTime Now = new(2025, 3, 4, 5, 6, 7, DateTimeKind.Utc);

    /// <summary>
    /// The customer defaults to B. Passing C gives a second appliance that differs only by
    /// customer, as ApplianceAssignedEvent needs for its two arguments.
    /// </summary>
    public static Appliance Appliance(Guid? customerId = null) => new() { Id = A, CustomerId = customerId ?? B, Model = ApplianceModelType.LineV1 };
    public static ApplianceSlot Slot => new() { Id = C, ApplianceId = A, SlotGroupId = D, Index = 3 };
    public static ApplianceSlotGroup SlotGroup => new() { Id = D, ApplianceId = A, Index = 2, Label = "SG #3", SlotCount = 5, CreatedAt = Now, UpdatedAt = Now };
    public static ApplianceError Error(ApplianceErrorContext context) => new() { Id = C, CustomerId = B, ApplianceId = A, Context = context };
    public static ApplianceSlotReservation Reservation => new() { CustomerId = B, ProcedureId = C, SubjectId = D, SlotId = C, SlotGroupId = D, ApplianceId = A };
    public static Firmware Firmware => new() { Id = C, AssetId = D, ApplianceModelType = ApplianceModelType.BelravikV1, Description = "f", Version = "1.2", CreatedAt = Now, UpdatedAt = Now };
    public static LineV1ApplianceParameters LineParameters => new() { Id = A, CreatedAt = Now, UpdatedAt = Now, Temperature = 37.1m, OxygenPercentage = 0.05m, CarbonDioxidePercentage = 0.06m };
    public static BelravikV1ApplianceParameters BelravikParameters => new() { Id = A, CreatedAt = Now, UpdatedAt = Now, Temperature = 37m, OxygenPercentage = 0.05m, CarbonDioxidePercentage = 0.06m };
    public static ApplianceSlotGroupCalibrationMosaic Mosaic => new() { WidthInPixels = 640, HeightInPixels = 480, MinimumXInMillimetres = 1, MinimumYInMillimetres = 2, MaximumXInMillimetres = 30.5m, MaximumYInMillimetres = 20 };
    /// <summary>
    /// SlotId is null and one contour vertex has a fraction, so both null members and decimal point
    /// values go through the round trip.
    /// </summary>
    public static ApplianceSlotGroupCalibrationDrop Drop => new()
    {
        Id = C, CalibrationId = D, SlotId = null, Index = 1, Origin = ApplianceSlotGroupCalibrationDropOrigin.Drawn,
        MinimumXInMillimetres = 1, MinimumYInMillimetres = 2, MaximumXInMillimetres = 3, MaximumYInMillimetres = 4,
        Contour = [new(1, 2), new(3.5m, 4)], FocusZInMillimetres = 5, MinimumFocusZInMillimetres = 4, MaximumFocusZInMillimetres = 6,
        ChosenFocusZInMillimetres = 5.5m, FocusChosenAt = Now, CreatedAt = Now, UpdatedAt = Now
    };
    /// <summary>
    /// The two parameters let one factory cover a detected calibration that has a mosaic, and a
    /// failed one whose Mosaic is null.
    /// </summary>
    public static ApplianceSlotGroupCalibration Calibration(ApplianceSlotGroupCalibrationStatus status = ApplianceSlotGroupCalibrationStatus.Detected, bool mosaic = true) => new()
    {
        Id = C, SlotGroupId = D, ApplianceId = A, Status = status, Progress = 0.5m, ProcedureId = B, ThumbnailAssetId = null,
        Mosaic = mosaic ? Mosaic : null, FailureReason = "none", Drops = [Drop], RequestedAt = Now, CompletedAt = Now, ValidatedAt = null, CreatedAt = Now, UpdatedAt = Now
    };
    /// <summary>
    /// The request form holds its contour as nested number arrays, unlike the drop's point objects.
    /// The drop test below relies on that form too.
    /// </summary>
    public static ApplianceSlotGroupCalibrationDropRequest DropRequest => new()
    {
        Index = 2, Origin = ApplianceSlotGroupCalibrationDropOrigin.Detected, MinimumXInMillimetres = 1, MinimumYInMillimetres = 2,
        MaximumXInMillimetres = 3, MaximumYInMillimetres = 4, Contour = [[1, 2], [3, 4]], FocusZInMillimetres = 5, SlotId = C
    };
    public static ApplianceSlotGroupCalibrationDropFocusPlaneReport PlaneReport => new() { Index = 1, ZInMillimetres = 2.5m, AssetId = C, Sharpness = 0.9m };
    /// <summary>
    /// Readings are pairs of decimals, and the carbon dioxide pair starts with null, so a nullable
    /// value inside a nested record is covered.
    /// </summary>
    public static LineV1ApplianceStatus Status => new()
    {
        Id = A, CustomerId = B, Power = AppliancePowerStatus.On, Timestamp = Now, NextUpdateExpectedAt = Now, CreatedAt = Now,
        Temperature = new(37m, 37.5m), IndividualTemperatures = [new(C, 36.9m, null)], OxygenPercentage = new(0.05m, 0.05m), CarbonDioxidePercentage = new(null, 0.06m)
    };
    public static AssetRecord AssetRecord => new() { Id = C, Name = "a.zip", Type = "application/zip", Path = "FIRMWARES/a.zip", CreatedAt = Now, UpdatedAt = Now };
    public static AssetFile AssetFile => new() { Name = "a.zip", Path = new FilePath("FIRMWARES", "a.zip"), Type = "application/zip", Data = new byte[] { 1, 2, 3 }, CustomerId = B };
    /// <summary>
    /// ViewedAt follows viewedBy: it is Now when a viewer is given and null otherwise. This keeps
    /// both the read and unread samples consistent.
    /// </summary>
    public static Notification Notification(Guid? userId, Guid? viewedBy = null) => new()
    {
        Id = C, Title = "t", Message = "m", Link = "l", CustomerId = B, AssetId = null, UserId = userId, Icon = NotificationIcon.Entity,
        Variant = NotificationVariant.Warning, ViewedBy = viewedBy, ViewedAt = viewedBy is null ? null : Now, CreatedAt = Now
    };
    public static NotificationRequest NotificationRequest => new()
    {
        Title = "t", Message = "m", Link = "l", CustomerId = B, AssetId = D, UserId = C, Icon = NotificationIcon.VariantDefault, Variant = NotificationVariant.Critical
    };
}

public class SerializationTests
{
    /// <summary>
    /// Each argument becomes one theory case. Some event types appear twice, once with a populated
    /// payload and once with nulls or empty lists. For example, the detected-calibration event is
    /// built once with a mosaic and one drop request, and once with two nulls and an empty list.
    /// </summary>
    public static TheoryData<ISerializableData> Serializables()
    {
        // Shared by the error sample and the three error events, so each of them carries a context
        // with an id and a 90-second duration.
        var error = Samples.Error(new SlotGroupTimeoutErrorContext(Samples.D, TimeSpan.FromSeconds(90)));
        // The last cases nest events inside actions and scopes, so polymorphic members held inside
        // other serializables must also keep their concrete types.
        return new TheoryData<ISerializableData>(
            Samples.Appliance(), Samples.Slot, Samples.SlotGroup, Samples.Reservation, Samples.Firmware, new FirmwareReference(Samples.C, "2.0"),
            new ApplianceSecurity([1, 2, 3]), new ApplianceErrorNotification { CustomerId = Samples.B, ApplianceId = Samples.A },
            error, Samples.Error(new CameraDisconnectedErrorContext()), Samples.Error(new UltravioletFilterDimmedErrorContext()),
            Samples.Error(new SerialPortPeripheralDisconnectedErrorContext("ttyUSB0", "thermostat")),
            Samples.LineParameters, Samples.BelravikParameters, Samples.Status,
            new BelravikV1ApplianceStatus
            {
                Id = Samples.A, CustomerId = Samples.B, Power = AppliancePowerStatus.Off, Timestamp = Samples.Now, NextUpdateExpectedAt = Samples.Now, CreatedAt = Samples.Now,
                Temperature = new(1m, 2m), IndividualTemperatures = [], OxygenPercentage = new(3m, 4m), CarbonDioxidePercentage = new(5m, 6m)
            },
            new TextAttributeObservation("open", "closed"), new EnumerableAttributeObservation<ApplianceSlot>([Samples.Slot], []),
            Samples.Calibration(), Samples.Calibration(ApplianceSlotGroupCalibrationStatus.Failed, mosaic: false), Samples.Drop, Samples.Mosaic, Samples.DropRequest, Samples.PlaneReport,
            new ApplianceSlotGroupCalibrationDropFocusPlane { Id = Samples.A, DropId = Samples.B, Index = 4, ZInMillimetres = 1.25m, AssetId = null, Sharpness = null, CreatedAt = Samples.Now, UpdatedAt = Samples.Now },
            new ApplianceCreatedEvent(Samples.Appliance()), new ApplianceDeletedEvent(Samples.Appliance()), new ApplianceUpdatedEvent(Samples.Appliance()),
            new AppliancePingEvent(Samples.Appliance()), new AppliancePongEvent(Samples.Appliance()),
            new ApplianceAssignedEvent(Samples.Appliance(Samples.C), Samples.Appliance()),
            new ApplianceErrorCreatedEvent(error), new ApplianceErrorNormalizedEvent(error), new ApplianceErrorUpdatedEvent(error),
            new ApplianceErrorNotificationCreatedEvent(new ApplianceErrorNotification { CustomerId = Samples.B, ApplianceId = Samples.A }),
            new ApplianceParametersCreatedEvent(Samples.LineParameters), new ApplianceParametersUpdatedEvent(Samples.BelravikParameters),
            new ApplianceParametersExternalUpdatedEvent(Samples.LineParameters, Samples.Appliance()),
            new ApplianceSlotCreatedEvent(Samples.Slot), new ApplianceSlotUpdatedEvent(Samples.Slot), new ApplianceSlotDeletedEvent(Samples.Slot),
            new ApplianceSlotGroupCreatedEvent(Samples.SlotGroup), new ApplianceSlotGroupUpdatedEvent(Samples.SlotGroup), new ApplianceSlotGroupDeletedEvent(Samples.SlotGroup),
            new ApplianceSlotReservationRequestedEvent(Samples.Reservation), new ApplianceSlotReservationConfirmedEvent(Samples.Reservation),
            new ApplianceSlotReservationRejectedEvent(Samples.Reservation), new ApplianceSlotReleaseRequestedEvent(Samples.Reservation),
            new ApplianceSlotReleasedEvent(Samples.Reservation),
            new ApplianceStatusUpdatedEvent(Samples.Status), new ApplianceStatusUpdateCreatedEvent(Samples.Status),
            new FirmwareCreatedEvent(Samples.Firmware), new FirmwareUpdatedEvent(Samples.Firmware),
            new ApplianceSlotGroupCalibrationRequestedEvent(Samples.Calibration()), new ApplianceSlotGroupCalibrationUpdatedEvent(Samples.Calibration()),
            new ApplianceSlotGroupCalibrationDetectedEvent(Samples.D, Samples.A, Samples.B, Samples.C, Samples.Mosaic, [Samples.DropRequest]),
            new ApplianceSlotGroupCalibrationDetectedEvent(Samples.D, Samples.A, Samples.B, null, null, []),
            new ApplianceSlotGroupCalibrationDropFocusChosenEvent(Samples.A, Samples.D, Samples.C, Samples.B, null, 4.5m, Samples.B),
            new ApplianceSlotGroupCalibrationDropFocusPlanesReportedEvent(Samples.D, Samples.C, [Samples.PlaneReport], true, Samples.B),
            new ApplianceSlotGroupCalibrationFailedEvent(Samples.D, Samples.A, Samples.B, "no drops"),
            new ApplianceSlotGroupCalibrationProgressReportedEvent(Samples.D, Samples.A, Samples.B, 0.75m),
            new ApplianceSlotGroupCalibrationsClearedEvent(Samples.A, Samples.D, Samples.B),
            new ApplianceSlotGroupCalibrationsDeletionRequestedEvent(Samples.C, [Samples.D, Samples.A], Samples.B),
            new ApplianceSlotGroupCalibrationsRetirementRequestedEvent(Samples.C, [Samples.D], Samples.B),
            new Asset { Id = Samples.D, CreatedAt = Samples.Now, UpdatedAt = Samples.Now, File = Samples.AssetFile }, Samples.AssetFile, Samples.AssetRecord,
            new AssetFileAcquiredEvent(Samples.AssetFile), new AssetFileCreatedEvent(Samples.AssetRecord),
            new AssetFileUpdatedEvent(Samples.AssetRecord), new AssetFileDeletedEvent(Samples.AssetRecord),
            Samples.Notification(Samples.C, Samples.D), Samples.NotificationRequest,
            new NotificationCreatedEvent(Samples.Notification(null)), new NotificationDeletedEvent(Samples.Notification(Samples.C)),
            new NotificationReadEvent(Samples.Notification(Samples.C, Samples.D)), new NotificationRequestedEvent(Samples.NotificationRequest),
            new LiveEventScope("CUSTOMER", "x"), new LiveEventAction(new ApplianceCreatedEvent(Samples.Appliance())),
            new LiveEvent(new ApplianceSlotCreatedEvent(Samples.Slot).AsAction(), new ApplianceScope(Samples.A), new GlobalScope()),
            new FirmwareFilePath(ApplianceModelType.LineV1));
    }

    [Theory]
    [MemberData(nameof(Serializables))]
    public void Every_serializable_round_trips_with_its_type_and_values(ISerializableData data)
    {
        // Deserializing to the interface, not the concrete class, makes the payload carry its own
        // type. The runtime type of the copy shows whether that type survived.
        var copy = data.SerializeToByteArray().Deserialize<ISerializableData>();

        Assert.IsType(data.GetType(), copy);
        // Newtonsoft's JSON of both objects compares every public value without relying on Equals
        // in each model type.
        Assert.Equal(JsonConvert.SerializeObject(data), JsonConvert.SerializeObject(copy));
        // Finds the ISerialization<T> interface on the object that GetSerialization returns. When
        // one exists, its T must be exactly the data's type, so a serialization form cannot map
        // back to a different class. Types without that interface pass.
        var declared = data.GetSerialization().GetType().GetInterfaces().SingleOrDefault(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ISerialization<>));
        Assert.True(declared is null || declared.GenericTypeArguments[0] == data.GetType(), $"{declared} for {data.GetType()}");
    }

    [Fact]
    public void Deserialize_refuses_a_type_named_from_outside_the_program()
    {
        // The serialized payload embeds CLR type names. The list's name is swapped for another
        // framework collection that the program's models do not use for this member.
        var json = System.Text.Encoding.UTF8.GetString(Samples.Status.SerializeToByteArray())
            .Replace("System.Collections.Generic.List`1", "System.Collections.ObjectModel.Collection`1");

        // The type check must throw before any object is built, and its message names the refused
        // type.
        var refused = Assert.Throws<JsonSerializationException>(() => System.Text.Encoding.UTF8.GetBytes(json).Deserialize<LineV1ApplianceStatus>());
        Assert.Contains("System.Collections.ObjectModel.Collection`1", refused.Message);
    }

    [Fact]
    public void Deserialize_refuses_empty_data()
    {
        // A literal JSON null yields no object, and the extension throws InvalidOperationException
        // instead of returning null.
        Assert.Throws<InvalidOperationException>(() => "null"u8.ToArray().Deserialize<Appliance>());
    }

    [Fact]
    public void Drop_contour_keeps_only_vertices_that_are_pairs()
    {
        // Builds the serialization form directly, because only its array contour can hold
        // malformed vertices. The explicit cast then turns the result of Deserialize back into the
        // model type.
        var drop = (ApplianceSlotGroupCalibrationDrop)new ApplianceSlotGroupCalibrationDropSerialization
        {
            // Bounds and focus values are zero or null, since only the contour matters here.
            Id = Samples.C, CalibrationId = Samples.D, SlotId = null, Index = 0, Origin = ApplianceSlotGroupCalibrationDropOrigin.Detected,
            MinimumXInMillimetres = 0, MinimumYInMillimetres = 0, MaximumXInMillimetres = 0, MaximumYInMillimetres = 0,
            Contour = [[1, 2], [3], [4, 5, 6], [7, 8]], FocusZInMillimetres = null, MinimumFocusZInMillimetres = null, MaximumFocusZInMillimetres = null,
            CreatedAt = Samples.Now, UpdatedAt = Samples.Now
        }.Deserialize();

        // Of [1,2], [3], [4,5,6] and [7,8], only the two-element vertices survive, in their order,
        // as (1,2) and (7,8). A single value or a triple is dropped, not padded or truncated.
        Assert.Equal([new ApplianceSlotGroupCalibrationPoint(1, 2), new(7, 8)], drop.Contour);
    }
}
