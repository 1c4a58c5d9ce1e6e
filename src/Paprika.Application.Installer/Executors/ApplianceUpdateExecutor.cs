/*
 * Updates the appliance already recorded in application metadata, using the installer registered
 * for that appliance's model. Execute finds the first installer whose Model matches. Update then
 * runs every injected updater step in enumeration order under one status spinner, relabelling it
 * with each step's Status and rendering any component a step returns. Unlike the installer path,
 * there is no model prompt and no backup. A missing appliance, no matching installer, or any
 * exception ends the process with exit code -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elvelio.Tools.Observability.Logging;
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Executors.Steps.Updater;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Metadata;
using Spectre.Console;

namespace Paprika.Application.Installer.Executors;

public class ApplianceUpdateExecutor : IExecutor
{
    private readonly IEnumerable<IApplianceInstaller> installers;
    private readonly IEnumerable<IApplianceUpdaterExecutorStep> steps;
    private readonly ILogger logger;

    public ApplianceUpdateExecutor(
        IEnumerable<IApplianceInstaller> installers,
        IEnumerable<IApplianceUpdaterExecutorStep> steps,
        ILogger logger)
    {
        this.installers = installers;
        this.steps = steps;
        this.logger = logger;
    }

    public async Task Execute()
    {
        try
        {
            if (await ApplicationMetadata.Core.Appliance.Exists())
            {
                var appliance = await ApplicationMetadata.Core.Appliance.Get();
                var model = appliance.Model;
                var installer = installers.FirstOrDefault(installer => installer.Model == model);
                if (installer is null)
                {
                    Quit();
                    return;
                }

                await Update(installer);
                return;
            }
            // Reached only when no appliance is recorded, because the matched branch returns
            // before this point.
            Quit();
        }
        catch (Exception error)
        {
            Renderer.Render(
                new FeedbackErrorComponent($"An error occurred during the update process: {error.Message}"), logger);
            
            // Exceptions from any updater step propagate through Update into this handler. A
            // failing step therefore skips the remaining steps and the success message, and the
            // process exits with -1.
            Environment.Exit(-1);
        }
    }

    private async Task Update(IApplianceInstaller installer)
    {
        var type = installer.GetType();
        Renderer.Render(new FeedbackSuccessComponent($"Using {type.Name}. Now updating data..."), this.logger);

        await Renderer.Status()
            .AutoRefresh(true)
            .StartAsync(
                "Now updating...", 
                context => RunUpdater(context, installer)
            );
    }
    
    private async Task RunUpdater(StatusContext context, IApplianceInstaller installer)
    {
        foreach (var executorStep in steps)
        {
            context.Status(executorStep.Status);
            // Every step receives the same installer instance; a null result means the step has
            // nothing to display.
            var feedbackComponent = await executorStep.Execute(installer);
            if (feedbackComponent is not null)
            {
                Renderer.Render(feedbackComponent);
            }
        }

        Renderer.Render(new FeedbackSuccessComponent("Appliance settings updated successfully!"), logger);
    }

    private void Quit()
    {
        Renderer.Render(
            new FeedbackErrorComponent("There isn't a valid existing appliance available. Please try again."), 
            logger);
        Environment.Exit(-1);
    }
}
