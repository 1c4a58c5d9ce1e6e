/*
 * Lists the kinds of appliance condition an error can be raised for.
 */
namespace Elvelio.Appliances.Core
{
    public enum ApplianceErrorContextType
    {
        SlotGroupTimeout,
        CameraDisconnected,
        UltravioletFilterDimmed,
        SerialPortPeripheralDisconnected
    }
}
