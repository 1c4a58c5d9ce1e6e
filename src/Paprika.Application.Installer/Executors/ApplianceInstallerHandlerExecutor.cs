/*
 * Decides which executors the application runs next and in what order, returning them paired with
 * their section headers. When an appliance is already recorded, the user picks one of four
 * labelled handlers (overwrite, update, auto-calibrate, cancel), and that handler's list is
 * returned. Otherwise the overwrite path, authentication followed by installation, is returned
 * without prompting. The executors themselves are injected once and reused, while each call builds
 * fresh lists and header components around them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Elvelio.Tools.Observability.Logging;
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Data;
using Paprika.Application.Metadata;

namespace Paprika.Application.Installer.Executors;

public class ApplianceInstallerHandlerExecutor : IExecutor<IList<ExecutorHeaderPair>>
{
    private readonly ApplianceAuthenticationExecutor applianceAuthenticationExecutor;
    private readonly ApplianceInstallerExecutor applianceInstallerExecutor;
    private readonly ApplianceUpdateExecutor applianceUpdaterExecutor;
    private readonly ApplianceAutoCalibrationExecutor applianceAutoCalibrationExecutor;
    private readonly FinishProcessExecutor finishProcessExecutor;
    private readonly ILogger logger;

    public ApplianceInstallerHandlerExecutor(
        ApplianceAuthenticationExecutor applianceAuthenticationExecutor,
        ApplianceInstallerExecutor applianceInstallerExecutor,
        ApplianceUpdateExecutor applianceUpdaterExecutor,
        ApplianceAutoCalibrationExecutor applianceAutoCalibrationExecutor,
        FinishProcessExecutor finishProcessExecutor,
        ILogger logger)
    {
        this.applianceAuthenticationExecutor = applianceAuthenticationExecutor;
        this.applianceInstallerExecutor = applianceInstallerExecutor;
        this.applianceUpdaterExecutor = applianceUpdaterExecutor;
        this.applianceAutoCalibrationExecutor = applianceAutoCalibrationExecutor;
        this.finishProcessExecutor = finishProcessExecutor;
        this.logger = logger;
    }

    public async Task<IList<ExecutorHeaderPair>> Execute()
    {
        if (await ApplicationMetadata.Core.Appliance.Exists())
        {
            // An existing appliance means the user must choose what to do with it.
            return VerifyHandlerOption();
        }

        // With no stored appliance there is nothing to update or calibrate, so the install path is
        // returned directly.
        Renderer.Render(new FeedbackSuccessComponent("No previously configured appliance found, proceeding..."), logger);
        return InitializeInstallerExecutors();
    }

    private IList<ExecutorHeaderPair> VerifyHandlerOption()
    {
        var installerHandlers = GetInstallerHandlers();
        Renderer.Prompt(
            new ApplianceInstallerHandlerComponent(installerHandlers), out string updateOption);

        // The prompt answer is matched against the Label strings built in GetInstallerHandlers.
        // First throws InvalidOperationException if the text equals none of them, so the prompt
        // must return one of those labels exactly.
        var handler = installerHandlers
            .First(h => h.Label == updateOption);
        
        // A null Executors list on the chosen handler is treated as an error rather than as
        // running nothing.
        return handler.Executors ?? throw new InvalidOperationException();
    }

    private List<InstallerHandler> GetInstallerHandlers()
    {
        var installerExecutors = InitializeInstallerExecutors();
        var updaterExecutors = InitializeUpdaterExecutors();
        var defaultExecutors = InitializeDefaultExecutor();
        var autoCalibrationExecutors = InitializeAutoCalibrationExecutors();
        
        // List order here is the order in which the choices are handed to
        // ApplianceInstallerHandlerComponent. Cancel maps to FinishProcessExecutor, which ends the
        // process with exit code 0.
        return
        [
            new InstallerHandler("Overwrite existing appliance", installerExecutors),
            new InstallerHandler("Update existing appliance", updaterExecutors),
            new InstallerHandler("Auto-calibrate slot groups (fiducials)", autoCalibrationExecutors),
            new InstallerHandler("Cancel Installation", defaultExecutors)
        ];
    }

    private List<ExecutorHeaderPair> InitializeInstallerExecutors()
    {
        // Authentication comes first so that the installer executor runs after it; the caller
        // executes the pairs in list order.
        return
        [
            new ExecutorHeaderPair(
                this.applianceAuthenticationExecutor,
                new AuthenticationSectionHeaderComponent()),
            new ExecutorHeaderPair(
                this.applianceInstallerExecutor,
                new ApplianceInstallerSectionHeaderComponent())
        ];
    }
    
    private List<ExecutorHeaderPair> InitializeUpdaterExecutors()
    {
        return
        [
            new ExecutorHeaderPair(
                this.applianceUpdaterExecutor,
                new ApplianceUpdateSectionHeaderComponent())
        ];
    }

    private List<ExecutorHeaderPair> InitializeAutoCalibrationExecutors()
    {
        return
        [
            new ExecutorHeaderPair(
                this.applianceAutoCalibrationExecutor,
                new ApplianceAutoCalibrationSectionHeaderComponent())
        ];
    }
    
    private List<ExecutorHeaderPair> InitializeDefaultExecutor()
    {
        return
        [
            new ExecutorHeaderPair(
                this.finishProcessExecutor,
                new ApplianceFinishInstallationSectionHeaderComponent())
        ];
    }
}
