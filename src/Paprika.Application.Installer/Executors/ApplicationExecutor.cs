/*
 * Top-level flow of the installer. It renders the application header, then runs the handler
 * executor under the overwrite section header to obtain the list of executor and header pairs.
 * Finally it runs each pair in list order, awaiting one before starting the next.
 */
using System.Threading.Tasks;
using Paprika.Application.Installer.Components;

namespace Paprika.Application.Installer.Executors;

public class ApplicationExecutor : IExecutor
{
    private readonly ApplianceInstallerHandlerExecutor applianceInstallerHandlerExecutor;

    public ApplicationExecutor(ApplianceInstallerHandlerExecutor applianceInstallerHandlerExecutor)
    {
        this.applianceInstallerHandlerExecutor = applianceInstallerHandlerExecutor;
    }

    public async Task Execute()
    {
        Renderer.Render(new ApplicationHeaderComponent());
        
        var executorPairs =
            await Renderer.Execute(
                this.applianceInstallerHandlerExecutor,
                new ApplianceOverwriteSectionHeaderComponent()
            );

        foreach (var executorPair in executorPairs)
        {
            await Renderer.Execute(executorPair.Executor, executorPair.Header);
        }
    }
}
