/*
 * Update step with the same shape as the installation step. It also runs against an
 * IApplianceInstaller and returns feedback.
 */
using System.Threading.Tasks;
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Installers;
namespace Paprika.Application.Installer.Executors.Steps.Updater;
public interface IApplianceUpdaterExecutorStep
{
    string Status { get; }
    Task<FeedbackComponent> Execute(IApplianceInstaller installer);
}
