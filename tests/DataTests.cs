/*
 * Unit checks, with no server, of small data types: scoped filters, permission joining, spatial
 * range limits, prefixed log messages, calibration status flags and language cultures. The shared
 * ids, timestamps and calibrations come from Samples. The scoped-filter theory serializes each
 * base filter and its scoped wrapper with Json.NET and requires that they differ only by
 * CustomerId.
 */
using System.Globalization;
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Calibration;
using Elvelio.Appliances.Core.Filters;
using Elvelio.Channels.Notifications.Core;
using Elvelio.Channels.Notifications.Core.Filters;
using Elvelio.Identity;
using Elvelio.Tools.Generics.Data.Filters;
using Elvelio.Tools.Media.Localization;
using Elvelio.Tools.Observability.Logging;
using Newtonsoft.Json.Linq;
using Paprika.Vision.Core.Coordinates;
using Paprika.Vision.Core.Logging;
using static Paprika.Application.Installer.Tests.Samples;

namespace Paprika.Application.Installer.Tests;

public class DataTests
{
    /// <summary>
    /// A minimal ILogMessage carrying a template, parameters and an exception, so that the prefix
    /// wrapper can be checked on each of them.
    /// </summary>
    private record Message(string MessageTemplate, object[] Parameters, Exception? Exception) : ILogMessage;

    [Fact]
    public void Filters_permissions_ranges_and_log_prefixes_work_as_callers_use_them()
    {
        var filter = new NotificationsFilter { UserId = C, Variant = NotificationVariant.Danger };
        var scoped = new NotificationsScopedFilter(filter, B);
        IScopedFilter<NotificationsFilter> asScoped = scoped;
        // Each axis is clamped to its range: X 400 falls to the maximum 392, Y -3 rises to the
        // minimum 1, and Z 12.5 lies inside 1 to 30 and is kept.
        var point = new SpatialRange(new(1, 392), new(1, 157), new(1, 30)).ApplyLimit(new Point { X = 400, Y = -3, Z = 12.5m });
        var (parameters, failure) = (new object[] { "p" }, new InvalidOperationException());
        var message = new PrefixLogMessage(new Message("Moving to {Point}", parameters, failure), "Vision");

        Assert.Equal((filter, B), (asScoped.Filter, asScoped.CustomerId));
        // And merges permissions into one list with no duplicates, here three distinct names in
        // alphabetical order.
        Assert.Equal(["APPLIANCE SLOT WRITE", "APPLIANCE WRITE", "FIRMWARE READ"],
            Permissions.SaveAppliances.And(Permissions.ViewFirmwares, Permissions.SaveApplianceSlots));
        Assert.Equal((392m, 1m, 12.5m), ((decimal)point.X, (decimal)point.Y, (decimal)point.Z));
        // The prefix is put in brackets before the template. The parameters array and the
        // exception must be the same instances, because tuple equality compares them by reference.
        Assert.Equal(("[Vision] Moving to {Point}", parameters, failure), (message.MessageTemplate, message.Parameters, message.Exception));
    }

    /// <summary>
    /// One pair per filter type, with every property of each filter set, so that a property dropped
    /// on the scoped side shows up in the comparison.
    /// </summary>
    public static TheoryData<IFilter, IScopedFilter> ScopedFilters()
    {
        var appliances = new AppliancesFilter { Id = A };
        var parameters = new ApplianceParametersFilter { Id = A };
        var groups = new ApplianceSlotGroupsFilter { Id = D, SlotId = C, ApplianceId = A };
        var slots = new ApplianceSlotsFilter { Id = C, SubjectId = D, ApplianceId = A, SlotGroupId = D, IsAvailable = true, IdCollection = [C], IncludeRetired = true };
        var status = new ApplianceStatusFilter { Id = A, Timestamp = Now, Since = Now.AddDays(-1), Power = AppliancePowerStatus.On };
        var calibrations = new ApplianceSlotGroupCalibrationsFilter
        {
            Id = C, ApplianceId = A, SlotGroupId = D, ProcedureId = B, Status = ApplianceSlotGroupCalibrationStatus.Scanning, InFlight = true, Current = true
        };
        return new TheoryData<IFilter, IScopedFilter>
        {
            { appliances, new AppliancesScopedFilter(appliances, B) }, { parameters, new ApplianceParametersScopedFilter(parameters, B) },
            { groups, new ApplianceSlotGroupsScopedFilter(groups, B) }, { slots, new ApplianceSlotsScopedFilter(slots, B) },
            { status, new ApplianceStatusScopedFilter(status, B) }, { calibrations, new ApplianceSlotGroupCalibrationsScopedFilter(calibrations, B) }
        };
    }

    [Theory]
    [MemberData(nameof(ScopedFilters))]
    public void Scoped_filters_keep_every_value_of_their_base_filter(IFilter filter, IScopedFilter scoped)
    {
        var expected = JObject.FromObject(filter);
        // The scoped filter must serialize to the base filter's properties plus CustomerId and
        // nothing else; the scoped JSON is printed when they differ.
        expected["CustomerId"] = B;

        Assert.True(JToken.DeepEquals(expected, JObject.FromObject(scoped)), JObject.FromObject(scoped).ToString());
    }

    [Fact]
    public void Spatial_range_passes_no_point_through()
    {
        var range = new ScalarRange(1, 30);

        // A null point passes through as null instead of being clamped.
        Assert.Null(new SpatialRange(range, range, range).ApplyLimit(null));
    }

    [Fact]
    public void Permissions_join_without_duplicates()
    {
        // Duplicates across chained calls collapse, and the result comes back sorted whatever
        // order the names arrive in.
        Assert.Equal(["A", "B", "C"], "C".And("A").And("C", "B", "A"));
    }

    [Theory]
    [InlineData(ApplianceSlotGroupCalibrationStatus.Requested, true, false)]
    [InlineData(ApplianceSlotGroupCalibrationStatus.Scanning, true, false)]
    [InlineData(ApplianceSlotGroupCalibrationStatus.Detected, false, false)]
    [InlineData(ApplianceSlotGroupCalibrationStatus.Validated, false, true)]
    public void Calibration_is_in_flight_until_detected_and_usable_once_validated(ApplianceSlotGroupCalibrationStatus status, bool inFlight, bool usable)
    {
        var calibration = Calibration(status);

        // Requested and Scanning are in flight, Detected is neither in flight nor usable, and only
        // Validated is usable.
        Assert.Equal((inFlight, usable), (calibration.InFlight, calibration.Usable));
    }

    [Fact]
    public void Languages_give_their_names_locales_and_cultures()
    {
        // The current cultures are saved and restored in finally, since SetAsCurrentCulture
        // changes both of them, as the pt-BR assertion shows.
        var (culture, uiCulture) = (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture);
        try
        {
            Language.Portuguese.SetAsCurrentCulture();

            Assert.Equal([Language.English, Language.Portuguese], Localization.GetAllLanguages());
            Assert.Equal(["English (US)", "Português (Brasil)"], Localization.GetAllLanguages().Select(language => language.GetName()));
            Assert.Equal(["en-US", "pt-BR"], Localization.GetAllLanguages().Select(language => language.GetCulture().Name));
            // Under pt-BR the decimal separator is a comma, so 12.5 formats as 12,5.
            Assert.Equal(("pt-BR", "pt-BR", "12,5"), (CultureInfo.CurrentCulture.Name, CultureInfo.CurrentUICulture.Name, 12.5m.ToString()));
        }
        finally
        {
            (CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture) = (culture, uiCulture);
        }
    }
}
