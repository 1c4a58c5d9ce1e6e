/*
 * Calls a vision service over HTTP, pairing each operation with an HTTP verb and a relative path
 * resolved by the injected URI provider. Every method follows the same steps: resolve the URI,
 * wrap message construction in an HttpRequestMessageProvider callback, then hand that callback to
 * the inherited SendRequest or to the generic SendRequestAndParseJsonContent. The generic call
 * yields the typed result that the method returns. Request payloads go out as JSON bodies. Calls
 * share no state beyond the URI provider.
 */
using Elvelio.Tools.Application.Adapter.Http;
using Paprika.Vision.Core;
using Paprika.Vision.Core.Requests;
using System.Net.Http.Json;

namespace Paprika.Vision.Adapter;

public class VisionApiAdapter : HttpAdapter, IVisionApiAdapter
{
    /// <summary>
    /// Turns the relative paths used below into request URIs; as the only field, it is the only
    /// thing the calls share.
    /// </summary>
    private readonly HttpAdapterUriProvider<VisionApiAdapter> uriProvider;

    public VisionApiAdapter
    (
        HttpRequestDispatcher httpRequestDispatcher,
        HttpAdapterUriProvider<VisionApiAdapter> uriProvider
    ) : base(httpRequestDispatcher)
    {
        this.uriProvider = uriProvider;
    }

    /// <summary>
    /// Sends a POST with no body to device/acquire; ReleaseDevices does the same on device/release.
    /// Neither reads a reply, so the task only signals completion.
    /// </summary>
    public Task AcquireDevices()
    {
        var baseUri =
            this.uriProvider.Get("device/acquire");

        // The callback creates a new HttpRequestMessage each time it runs, since one message
        // instance cannot be sent twice; the URI is resolved once outside the callback and reused
        // by every message it builds.
        var requestMessageProvider =
            new HttpRequestMessageProvider(() =>
            {
                return new HttpRequestMessage(HttpMethod.Post, baseUri);
            });

        return this.SendRequest(requestMessageProvider);
    }

    public Task ReleaseDevices()
    {
        var baseUri =
            this.uriProvider.Get("device/release");

        var requestMessageProvider =
            new HttpRequestMessageProvider(() =>
            {
                return new HttpRequestMessage(HttpMethod.Post, baseUri);
            });

        return this.SendRequest(requestMessageProvider);
    }

    /// <summary>
    /// Uses the same robot path as MoveTo; a PATCH with no body means calibration, while a POST
    /// with a JSON body means a movement.
    /// </summary>
    public Task Calibrate()
    {
        var baseUri =
            uriProvider.Get("robot");

        var requestMessageProvider =
            new HttpRequestMessageProvider(() =>
            {
                return new HttpRequestMessage(HttpMethod.Patch, baseUri);
            });

        return SendRequest(requestMessageProvider);
    }

    public Task MoveTo(MovementRequest movementRequest)
    {
        var baseUri =
            uriProvider.Get("robot");

        var requestMessageProvider =
            new HttpRequestMessageProvider(() =>
            {
                // The lambda captures movementRequest, so every message it builds serializes that
                // same object as JSON content.
                return new HttpRequestMessage
                {
                    RequestUri = baseUri,
                    Method = HttpMethod.Post,
                    Content = JsonContent.Create(movementRequest),
                };
            });

        return SendRequest(requestMessageProvider);
    }

    /// <summary>
    /// A GET on health with no body; the caller learns only whether the task completes.
    /// </summary>
    public Task HealthCheck()
    {
        var baseUri =
            uriProvider.Get("health");

        var requestMessageProvider =
            new HttpRequestMessageProvider(() =>
            {
                return new HttpRequestMessage
                {
                    RequestUri = baseUri,
                    Method = HttpMethod.Get,
                };
            });

        return SendRequest(requestMessageProvider);
    }

    /// <summary>
    /// Not declared on IVisionApiAdapter, so callers holding the interface cannot reach it; it
    /// POSTs to capture with no body and reads back a single Frame.
    /// </summary>
    public Task<Frame> CaptureFrame()
    {
        var baseUri =
            uriProvider.Get("capture");

        var requestMessageProvider =
            new HttpRequestMessageProvider(() =>
            {
                return new HttpRequestMessage
                {
                    RequestUri = baseUri,
                    Method = HttpMethod.Post,
                };
            });

        return SendRequestAndParseJsonContent<Frame>(requestMessageProvider);
    }

    public Task<IEnumerable<Frame>> Scan(ScanRequest scanRequest)
    {
        var baseUri =
            uriProvider.Get("scan");

        var requestMessageProvider =
            new HttpRequestMessageProvider(() =>
            {
                return new HttpRequestMessage
                {
                    RequestUri = baseUri,
                    Method = HttpMethod.Post,
                    Content = JsonContent.Create(scanRequest),
                };
            });

        // Unlike CaptureFrame, the reply here is read as a sequence of frames rather than one.
        return SendRequestAndParseJsonContent<IEnumerable<Frame>>(requestMessageProvider);
    }

    public Task<FiducialSearchResult> Fiducial(FiducialSearchRequest fiducialSearchRequest)
    {
        var baseUri = uriProvider.Get("fiducial");

        var requestMessageProvider =
            new HttpRequestMessageProvider(() =>
            {
                return new HttpRequestMessage
                {
                    RequestUri = baseUri,
                    Method = HttpMethod.Post,
                    Content = JsonContent.Create(fiducialSearchRequest),
                };
            });

        return SendRequestAndParseJsonContent<FiducialSearchResult>(requestMessageProvider);
    }

    public Task<PixelScaleMeasurementResult> MeasurePixelScale(PixelScaleMeasurementRequest pixelScaleMeasurementRequest)
    {
        // fiducial/scale sits under the fiducial search path; the reply is read as a
        // PixelScaleMeasurementResult.
        var baseUri = uriProvider.Get("fiducial/scale");

        var requestMessageProvider =
            new HttpRequestMessageProvider(() =>
            {
                return new HttpRequestMessage
                {
                    RequestUri = baseUri,
                    Method = HttpMethod.Post,
                    Content = JsonContent.Create(pixelScaleMeasurementRequest),
                };
            });

        return SendRequestAndParseJsonContent<PixelScaleMeasurementResult>(requestMessageProvider);
    }
}
