/*
 * Slot arrangement: how many slots there are and the relative position of each one.
 */
using Elvelio.Appliances.Core;
namespace Paprika.Application.Installer.Layouts;
public interface ILayout
{
    int NumberOfSlots { get; }
    SlotRelativePosition GetSlotRelativePosition(ApplianceSlot slot);
}
