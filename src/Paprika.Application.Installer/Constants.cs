/*
 * Names of the environment variables that hold the base URLs of the identity, assets, appliances
 * and vision APIs.
 */
namespace Paprika.Application.Installer;
public static class Constants
{
    public const string IdentityApiUrlEnvironmentVariable = "IDENTITY_API_URL";
    public const string AssetsApiUrlEnvironmentVariable = "ASSETS_API_URL";
    public const string AppliancesApiUrlEnvironmentVariable = "APPLIANCES_API_URL";
    public const string VisionApiUrlEnvironmentVariable = "VISION_API_URL";
}
