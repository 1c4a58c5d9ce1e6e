/*
 * Pins the numbers of the geometry helpers without any file or console I/O. It covers where each
 * of the three slot layouts places a slot relative to its group, how far apart the slots are, and
 * which indices return null. It also compares LineV1's measured group 10 slots with the Abs5
 * layout and traces the fiducial calibration math and the serpentine scan points for one slot.
 */
using Elvelio.Appliances.Core;
using Paprika.Application.Installer.Installers.Belravik;
using Paprika.Application.Installer.Layouts;
using Paprika.Application.Installer.Utilities;

namespace Paprika.Application.Installer.Tests;

public class GeometryTests
{
    /// <summary>
    /// Only Index affects the layouts; the ids are random.
    /// </summary>
    private static ApplianceSlot Slot(int index) => new() { Id = Guid.NewGuid(), ApplianceId = Guid.NewGuid(), SlotGroupId = Guid.NewGuid(), Index = index };

    /// <summary>
    /// Any value other than Gps or Abs5 falls through to Polar5.
    /// </summary>
    private static ILayout Layout(ApplianceSlotGroupLayout layout) => layout switch
    {
        ApplianceSlotGroupLayout.BelravikGps => new BelravikGpsLayout(),
        ApplianceSlotGroupLayout.BelravikAbs5 => new BelravikAbs5Layout(),
        _ => new BelravikPolar5Layout()
    };

    /// <summary>
    /// Rows give the slot index, the expected row and column, and x and y as doubles, since
    /// attribute arguments cannot be decimal; they are cast before comparing. For example, Abs5
    /// slot 1 sits at the group centre and slot 3 sits 11 to its right.
    /// </summary>
    [Theory]
    [InlineData(ApplianceSlotGroupLayout.BelravikGps, 1, 0, 1, -3.89, -11.67)]
    [InlineData(ApplianceSlotGroupLayout.BelravikGps, 6, 1, 3, 11.67, -3.89)]
    [InlineData(ApplianceSlotGroupLayout.BelravikGps, 12, 3, 2, 3.89, 11.67)]
    [InlineData(ApplianceSlotGroupLayout.BelravikAbs5, 1, 1, 1, 0, 0)]
    [InlineData(ApplianceSlotGroupLayout.BelravikAbs5, 3, 1, 1, 11, 0)]
    [InlineData(ApplianceSlotGroupLayout.BelravikPolar5, 2, 1, 1, 3.40, 10.46)]
    public void Layouts_PlaceEachSlotRelativeToItsGroup(ApplianceSlotGroupLayout layout, int index, int row, int column, double x, double y)
    {
        var position = Layout(layout).GetSlotRelativePosition(Slot(index))!;

        Assert.Equal((layout, row, column, (decimal)x, (decimal)y), (position.Layout, position.Row, position.Column, position.X, position.Y));
    }

    /// <summary>
    /// The closest distance between two slots: for 12 GPS slots it is 7.78, twice the 3.89 step
    /// seen in the placement rows.
    /// </summary>
    [Theory]
    [InlineData(ApplianceSlotGroupLayout.BelravikGps, 12, 7.78)]
    [InlineData(ApplianceSlotGroupLayout.BelravikAbs5, 5, 11)]
    [InlineData(ApplianceSlotGroupLayout.BelravikPolar5, 5, 12.93)]
    public void Layouts_PlaceTheirSlotsApart_AndNoneBeyondTheirCount(ApplianceSlotGroupLayout layout, int count, double closest)
    {
        var positions = Enumerable.Range(1, count).Select(index => Layout(layout).GetSlotRelativePosition(Slot(index))!).ToList();
        // Euclidean distance for every unordered pair, each pair counted once.
        var distances = positions.SelectMany((a, i) => positions.Skip(i + 1).Select(b => Math.Sqrt(Math.Pow((double)(a.X - b.X), 2) + Math.Pow((double)(a.Y - b.Y), 2))));

        Assert.Equal(count, Layout(layout).NumberOfSlots);
        // Both values are rounded to one decimal place before comparing, so 7.78 is checked as
        // 7.8.
        Assert.Equal(closest, distances.Min(), 1);
        // Indices past the count and negative indices return null instead of a position.
        Assert.Null(Layout(layout).GetSlotRelativePosition(Slot(count + 1)));
        Assert.Null(Layout(layout).GetSlotRelativePosition(Slot(-1)));
    }

    [Fact]
    public void Abs5Layout_AgreesWithTheSlotsMeasuredOnLineV1GroupTen()
    {
        var installer = new LineV1ApplianceInstaller();
        var group = new ApplianceSlotGroup { Id = Guid.NewGuid(), ApplianceId = Guid.NewGuid(), Index = 10, Label = "SG #10", SlotCount = 5, CreatedAt = DateTime.UtcNow, UpdatedAt = DateTime.UtcNow };
        // The group centre, which is subtracted below so that the measured slots become relative
        // positions.
        var center = installer.GetSlotGroupPositionMetadata(group);

        foreach (var index in Enumerable.Range(1, 5))
        {
            var measured = installer.GetSlotPositionMetadata(group, Slot(index)).Single(position => position.Layout == ApplianceSlotGroupLayout.BelravikAbs5);
            var nominal = new BelravikAbs5Layout().GetSlotRelativePosition(Slot(index))!;
            // Each measured Abs5 slot must lie within 1.5 of the nominal layout on each axis, once
            // the group centre is removed.
            Assert.InRange(measured.X - center.X - nominal.X, -1.5m, 1.5m);
            Assert.InRange(measured.Y - center.Y - nominal.Y, -1.5m, 1.5m);
        }
    }

    /// <summary>
    /// The fiducials are (10, 20) and (14, 24). The centre is their midpoint (12, 22), and the
    /// angle is atan2(4, 4) = π/4. The stored position adds (3.5, 1), giving (15.5, 23), and
    /// ToCameraCentered undoes that. Slot (2, 0) turned by π/2 becomes (0, 2), giving (12, 24).
    /// Point (13, 22) turned by π about the centre gives (11, 22). Swapping the fiducials gives
    /// atan2(-4, -4) = -3π/4. Rounding to 6 digits absorbs floating-point error from the
    /// trigonometry.
    /// </summary>
    [Fact]
    public void FiducialGeometry_CentersRotatesAndOffsetsTheGroup()
    {
        var first = new CalibrationPoint(10m, 20m);
        var second = new CalibrationPoint(14m, 24m);

        var center = FiducialCalibrationGeometry.GroupCameraCenter(first, second);
        var angle = FiducialCalibrationGeometry.FiducialAngle(first, second);
        var slot = FiducialCalibrationGeometry.SlotCameraCenter(center, new SlotRelativePosition { X = 2m, Y = 0m, Row = 1, Column = 1, Layout = ApplianceSlotGroupLayout.BelravikAbs5 }, Math.PI / 2);
        var turned = FiducialCalibrationGeometry.RotateAbout(new CalibrationPoint(13m, 22m), center, Math.PI);

        Assert.Equal(new CalibrationPoint(12m, 22m), center);
        Assert.Equal(Math.PI / 4, angle, 12);
        Assert.Equal(new CalibrationPoint(15.5m, 23m), FiducialCalibrationGeometry.ToStoredPosition(center));
        Assert.Equal(center, FiducialCalibrationGeometry.ToCameraCentered(FiducialCalibrationGeometry.ToStoredPosition(center)));
        Assert.Equal((12m, 24m), (Math.Round(slot.X, 6), Math.Round(slot.Y, 6)));
        Assert.Equal((11m, 22m), (Math.Round(turned.X, 6), Math.Round(turned.Y, 6)));
        Assert.Equal(-3 * Math.PI / 4, FiducialCalibrationGeometry.FiducialAngle(second, first), 12);
    }

    [Fact]
    public void ScanPoints_CoverTheSlotInASerpentineCenteredOnIt()
    {
        // A slot at (10, 20) with diameter 5 gives 3 rows by 2 columns. Columns sit 1.70 either
        // side of x, with column 0 on the larger x; rows step down by 1.78 from y + 1.78.
        var points = SlotScanPointGenerator.Generate(10m, 20m, 5m);

        // Serpentine order: row 0 runs column 0 then 1, row 1 runs back from 1 to 0, and row 2
        // runs forward again.
        Assert.Equal(
            ["0,0 11.70,21.78", "0,1 8.30,21.78", "1,1 8.30,20.00", "1,0 11.70,20.00", "2,0 11.70,18.22", "2,1 8.30,18.22"],
            points.Select(point => $"{point.Row},{point.Column} {point.X:F2},{point.Y:F2}"));
    }

    [Fact]
    public void ScanPoints_SmallSlotTakesOneFrame_AndNoDiameterIsRefused()
    {
        // A slot of diameter 2 needs a single frame, placed at its centre as row 0, column 0.
        var point = Assert.Single(SlotScanPointGenerator.Generate(-1.5m, 2m, 2m));

        Assert.Equal((-1.5m, 2m, 0, 0), (point.X, point.Y, point.Row, point.Column));
        // A diameter of zero is refused with ArgumentOutOfRangeException.
        Assert.Throws<ArgumentOutOfRangeException>(() => SlotScanPointGenerator.Generate(0m, 0m, 0m));
    }
}
