/*
 * Runs auto-calibration for the appliance already recorded in application metadata. Execute loads
 * the stored appliance and picks the first injected installer whose Model equals that appliance's
 * model. It then hands the installer to the single injected step inside a console status spinner
 * labelled with the step's Status text. A missing appliance, no matching installer, or any
 * exception renders an error and ends the process with exit code -1.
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

public class ApplianceAutoCalibrationExecutor : IExecutor
{
    private readonly IEnumerable<IApplianceInstaller> installers;
    private readonly ApplianceAutoCalibrationExecutorStep step;
    private readonly ILogger logger;
    
    public ApplianceAutoCalibrationExecutor(
        IEnumerable<IApplianceInstaller> installers,
        ApplianceAutoCalibrationExecutorStep step,
        ILogger logger)
    {
        this.installers = installers;
        this.step = step;
        this.logger = logger;
    }

    public async Task Execute()
    {
        try
        {
            if (!await ApplicationMetadata.Core.Appliance.Exists())
            {
                Quit();
                return;
            }

            var appliance = await ApplicationMetadata.Core.Appliance.Get();
            // FirstOrDefault means that if several installers share a model, the first in
            // injection order wins, and none matching yields null.
            var installer = this.installers.FirstOrDefault(candidate => candidate.Model == appliance.Model);
            if (installer is null)
            {
                Quit();
                return;
            }

            Renderer.Render(
                new FeedbackSuccessComponent($"Using {installer.GetType().Name}. Now auto-calibrating..."), this.logger);

            await Renderer.Status()
                .AutoRefresh(true)
                .StartAsync(
                    this.step.Status, 
                    _ => RunStep(installer)
                );
        }
        catch (Exception error)
        {
            Renderer.Render(
                new FeedbackErrorComponent($"An error occurred during auto-calibration: {error.Message}"), logger);
            
            // Any failure from the metadata lookup or the step is reported with its message and
            // then terminates the process, so the exception never reaches the caller.
            Environment.Exit(-1);
        }
    }

    private async Task RunStep(IApplianceInstaller installer)
    {
        // A null result means the step has nothing to display; otherwise its component is rendered
        // once the step has finished.
        var feedbackComponent = await this.step.Execute(installer);
        if (feedbackComponent is not null)
        {
            Renderer.Render(feedbackComponent);
        }
    }

    private void Quit()
    {
        Renderer.Render(
            new FeedbackErrorComponent("There isn't a valid existing appliance available. Please try again."), 
            logger);
        Environment.Exit(-1);
    }
}
