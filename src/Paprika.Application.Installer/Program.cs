/*
 * Builds the dependency container, resolves the application executor inside a scope and runs it to
 * completion synchronously. Any failure is reduced to one console error line and exit code 1.
 */
using Microsoft.Extensions.DependencyInjection;
using Paprika.Application.Installer.Configuration;
using Paprika.Application.Installer.Executors;

namespace Paprika.Application.Installer;

internal class Program
{
    private static void Main(string[] args)
    {
        ServiceCollection services = ConfigureServices();
        using IServiceScope scope = services.BuildServiceProvider().CreateScope();

        ApplicationExecutor executor = scope.ServiceProvider.GetRequiredService<ApplicationExecutor>();

        try
        {
            // Blocking through GetAwaiter().GetResult() rethrows the task's own exception rather
            // than wrapping it in an AggregateException.
            executor.Execute().GetAwaiter().GetResult();
        }
        catch (Exception exception)
        {
            // An AggregateException that still arrives is unwrapped to its innermost cause, so the
            // message names the real error.
            Exception failure = exception is AggregateException aggregate ? aggregate.GetBaseException() : exception;

            string message = failure is OperationCanceledException
                ? "Installation timed out while contacting the platform or downloading the firmware. Check the connection and try again."
                : $"Installation failed: {failure.Message}";

            Console.Error.WriteLine(message);
            Environment.Exit(1);
        }
    }

    /// <summary>
    /// Returns the collection unbuilt; Main builds the provider from it.
    /// </summary>
    internal static ServiceCollection ConfigureServices()
    {
        ServiceCollection services = new();

        services.ConfigureAdapters();

        services.ConfigureExecutors();

        services.ConfigureInstallers();

        services.ConfigureFactories();

        services.ConfigureObservability();

        return services;
    }
}
