/*
 * Ends the program normally: renders a goodbye message, also passing the logger, then exits the
 * process with code 0, so no later executor runs.
 */
using System;
using System.Threading.Tasks;
using Elvelio.Tools.Observability.Logging;
using Paprika.Application.Installer.Components;

namespace Paprika.Application.Installer.Executors;

public class FinishProcessExecutor : IExecutor
{
    private readonly ILogger logger;

    public FinishProcessExecutor(
        ILogger logger)
    {
        this.logger = logger;
    }

    public Task Execute()
    {
        Renderer.Render(new FeedbackSuccessComponent("Ok, bye!"), this.logger);
        Environment.Exit(0);
        return Task.CompletedTask;
    }
}
