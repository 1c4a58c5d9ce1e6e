namespace Paprika.Vision.Core;

/// <summary>
/// A frame the camera captured.
/// </summary>
public class Frame
{
}
