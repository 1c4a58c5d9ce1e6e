// Stand-in for the appliance's vision (camera and motion) service that src/Paprika.Vision.Adapter calls: health,
// device acquire and release, robot home (PATCH) and move (POST, absolute or relative), capture and scan frames,
// fiducial search over the fiducial positions of a file, and the configured pixel scale.
namespace Platform;

/// <summary>A position in machine millimetres.</summary>
public record Position(decimal X, decimal Y, decimal Z);

/// <summary>A fiducial of the fiducials file, in machine millimetres.</summary>
public record Fiducial(decimal X, decimal Y);

internal record MovementRequest(Position Point, bool Relative);

internal record ScanRequest(Position Center, decimal RangeSize);

internal record FiducialSearchRequest(Position RegionMin, Position RegionMax);

internal record PixelScaleMeasurementRequest(decimal StepMillimeters = 0.5m);

/// <summary>A captured frame: where the camera was, as this stand-in keeps no images.</summary>
internal record Frame(decimal X, decimal Y, decimal Z, DateTime CapturedAt);

public class Vision(IReadOnlyList<Fiducial> fiducials, decimal millimetersPerPixelX, decimal millimetersPerPixelY,
    decimal tileMillimeters)
{
    private readonly Lock gate = new();
    private Position position = new(0, 0, 0);
    private bool acquired;

    public void Map(RouteGroupBuilder group)
    {
        group.MapGet("health", () => new { Status = "Healthy", Acquired = acquired, Position = position });

        group.MapPost("device/acquire", () => new { Acquired = acquired = true });
        group.MapPost("device/release", () => new { Acquired = acquired = false });

        group.MapPatch("robot", () => MoveTo(new Position(0, 0, 0)));
        group.MapPost("robot", (MovementRequest request) =>
        {
            lock (gate)
            {
                var point = request.Point;
                return MoveTo(request.Relative
                    ? new Position(position.X + point.X, position.Y + point.Y, position.Z + point.Z)
                    : point);
            }
        });

        group.MapPost("capture", () => new Frame(position.X, position.Y, position.Z, DateTime.UtcNow));

        group.MapPost("scan", (ScanRequest request) =>
        {
            var tiles = Tiles(request.RangeSize);
            var firstX = request.Center.X - request.RangeSize / 2 + tileMillimeters / 2;
            var firstY = request.Center.Y - request.RangeSize / 2 + tileMillimeters / 2;
            return Enumerable.Range(0, tiles * tiles).Select(tile => new Frame(
                firstX + tile % tiles * tileMillimeters,
                firstY + tile / tiles * tileMillimeters,
                request.Center.Z,
                DateTime.UtcNow));
        });

        group.MapPost("fiducial", (FiducialSearchRequest request) => new
        {
            Fiducials = fiducials
                .Where(fiducial => fiducial.X >= request.RegionMin.X && fiducial.X <= request.RegionMax.X &&
                                   fiducial.Y >= request.RegionMin.Y && fiducial.Y <= request.RegionMax.Y)
                .Select(fiducial => new
                {
                    MachineX = fiducial.X,
                    MachineY = fiducial.Y,
                    Confidence = 0.97,
                    RecenterIterations = 2,
                    Converged = true
                }),
            FramesInspected = Tiles(request.RegionMax.X - request.RegionMin.X) * Tiles(request.RegionMax.Y - request.RegionMin.Y)
        });

        group.MapPost("fiducial/scale", (PixelScaleMeasurementRequest request) => new
        {
            Success = true,
            MillimetersPerPixelX = millimetersPerPixelX,
            MillimetersPerPixelY = millimetersPerPixelY,
            PixelShiftXOnXMove = (double)(request.StepMillimeters / millimetersPerPixelX),
            PixelShiftYOnYMove = (double)(request.StepMillimeters / millimetersPerPixelY),
            PixelShiftYOnXMove = 0d,
            PixelShiftXOnYMove = 0d
        });
    }

    private Position MoveTo(Position target)
    {
        lock (gate)
        {
            return position = target;
        }
    }

    /// <summary>How many camera tiles cover a length: at least one.</summary>
    private int Tiles(decimal length) => Math.Max(1, (int)Math.Ceiling(Math.Abs(length) / tileMillimeters));
}
