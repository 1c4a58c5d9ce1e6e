/*
 * Calls each vision adapter operation in sequence against the platform class fixture. The adapter
 * is resolved through the installer's ConfigureAdapters registration. Side effects are
 * cross-checked through the service's own /health JSON at the VISION_API_URL variable. Devices are
 * acquired before any move or capture and released last. The position accumulates across the
 * absolute and relative moves.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Paprika.Application.Installer.Configuration;
using Paprika.Vision.Adapter;
using Paprika.Vision.Core.Requests;

namespace Paprika.Application.Installer.Tests;

public class VisionAdapterTests(PlatformStandIn platform) : IClassFixture<PlatformStandIn>
{
    [Fact]
    public async Task VisionAdapter_EveryCall_ReachesTheVisionService()
    {
        var services = new ServiceCollection();
        services.ConfigureAdapters();
        var vision = (VisionApiAdapter)services.BuildServiceProvider().GetRequiredService<IVisionApiAdapter>();
        using var http = new HttpClient();
        // Reads service state directly over HTTP, independent of the adapter under test.
        async Task<JsonElement> Health() => await http.GetFromJsonAsync<JsonElement>(platform.Variables["VISION_API_URL"] + "/health");

        await vision.HealthCheck();
        await vision.AcquireDevices();
        Assert.True((await Health()).GetProperty("acquired").GetBoolean());
        await vision.Calibrate();
        await vision.MoveTo(new MovementRequest(new PointRequest(10, 20, 1)));
        await vision.MoveTo(new MovementRequest(new PointRequest(1, 2, 3), relative: true));
        // The absolute move (10,20,1) followed by the relative (1,2,3) leaves the position at
        // (11,22,4).
        Assert.Equal("{\"x\":11,\"y\":22,\"z\":4}", (await Health()).GetProperty("position").GetRawText());
        Assert.NotNull(await vision.CaptureFrame());
        Assert.Equal(4, (await vision.Scan(new ScanRequest(new PointRequest(0, 0, 0), 5))).Count());
        var search = await vision.Fiducial(new FiducialSearchRequest
        {
            MinRadiusPixels = 10, MaxRadiusPixels = 40,
            RegionMin = new PointRequest(11.5m, 10.7m, 0), RegionMax = new PointRequest(27.5m, 26.7m, 0)
        });
        // Two fiducials are expected inside the region, ordered by machine X.
        Assert.Equal([15.0m, 24.0m], search.Fiducials.Select(f => f.MachineX));
        Assert.True(search.Fiducials.All(f => f.Converged && f.MachineY == 18.7m));
        var scale = await vision.MeasurePixelScale(new PixelScaleMeasurementRequest { MinRadiusPixels = 10, MaxRadiusPixels = 40 });
        Assert.Equal((true, 0.00205m, 0.00190m), (scale.Success, scale.MillimetersPerPixelX, scale.MillimetersPerPixelY));
        await vision.ReleaseDevices();
        Assert.False((await Health()).GetProperty("acquired").GetBoolean());
    }
}
