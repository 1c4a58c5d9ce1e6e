/*
 * Declares the operations of an HTTP client for a vision service: health check, scanning into
 * frames, robot movement and calibration, device acquire and release, fiducial search and
 * pixel-scale measurement.
 */
using Elvelio.Tools.Application.Adapter.Http;
using Paprika.Vision.Core;
using Paprika.Vision.Core.Requests;
namespace Paprika.Vision.Adapter;

public interface IVisionApiAdapter : IHttpAdapter
{
    Task HealthCheck();

    Task<IEnumerable<Frame>> Scan(ScanRequest scanRequest);

    Task MoveTo(MovementRequest movementRequest);

    Task Calibrate();

    Task AcquireDevices();

    Task ReleaseDevices();

    Task<FiducialSearchResult> Fiducial(FiducialSearchRequest fiducialSearchRequest);

    Task<PixelScaleMeasurementResult> MeasurePixelScale(PixelScaleMeasurementRequest pixelScaleMeasurementRequest);
}
