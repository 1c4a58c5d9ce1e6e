/*
 * Installs a new appliance for a model the user picks at a prompt. Execute reads the chosen model
 * and selects the first injected installer for it. Install then calls ApplicationMetadata.Backup
 * with the id of any appliance already recorded, and runs every injected step in enumeration order
 * under one status spinner. Each step's Status text becomes the spinner label while that step
 * runs, and any component a step returns is rendered. When no installer matches the model, the
 * process ends with exit code -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elvelio.Appliances.Core;
using Elvelio.Tools.Observability.Logging;
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Executors.Steps.Installer;
using Paprika.Application.Installer.Installers;
using Paprika.Application.Metadata;
using Spectre.Console;

namespace Paprika.Application.Installer.Executors;

public class ApplianceInstallerExecutor : IExecutor
{
    private readonly IEnumerable<IApplianceInstaller> installers;
    private readonly IEnumerable<IApplianceInstallerExecutorStep> steps;
    private readonly ILogger logger;

    public ApplianceInstallerExecutor(
        IEnumerable<IApplianceInstaller> installers,
        IEnumerable<IApplianceInstallerExecutorStep> steps,
        ILogger logger)
    {
        this.installers = installers;
        this.steps = steps;
        this.logger = logger;
    }

    public async Task Execute()
    {
        Renderer.Prompt(
            new ApplianceModelInputComponent(installers), 
            out ApplianceModelType model);
        
        var installer = this.installers.FirstOrDefault(installer => installer.Model == model);
        if (installer == null)
        {
            Quit();
            return;
        }
        
        await Install(installer);
    }

    private async Task Install(IApplianceInstaller installer)
    {
        var type = installer.GetType();
        var installerFeedback = new FeedbackSuccessComponent($"Using {type.Name}. Now installing...");

        // The backup only happens when an appliance is already recorded; a first-time install
        // skips it and goes straight to the steps.
        if (await ApplicationMetadata.Core.Appliance.Exists())
        {
            var appliance = await ApplicationMetadata.Core.Appliance.Get();
            ApplicationMetadata.Backup(appliance.Id);
        }
        
        Renderer.Render(installerFeedback, this.logger);

        await Renderer.Status()
            .AutoRefresh(true)
            .StartAsync(
                "Now installing...", 
                context => RunInstaller(context, installer)
            );
    }

    /// <summary>
    /// Steps run strictly one after another. There is no try/catch on this path, so an exception
    /// from a step stops the remaining steps and propagates out of Execute. The completion message
    /// is rendered only after all steps have returned.
    /// </summary>
    private async Task RunInstaller(StatusContext context, IApplianceInstaller installer)
    {
        foreach (var executorStep in steps)
        {
            context.Status(executorStep.Status);
            var feedbackComponent = await executorStep.Execute(installer);
            if (feedbackComponent is not null)
            {
                Renderer.Render(feedbackComponent);
            }
        }

        Renderer.Render(new FeedbackSuccessComponent("Installation completed successfully!"), this.logger);
    }
    
    private void Quit()
    {
        Renderer.Render(
            new FeedbackErrorComponent("There isn't a valid installer available. Please try again."), 
            logger);
        Environment.Exit(-1);
    }
}
