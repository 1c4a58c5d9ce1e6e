/*
 * Makes a project logger per prefix. Each Build call gets a fresh Serilog configuration from the
 * shared factory and wraps a newly created Serilog logger in SerilogBasedLogger.
 */
namespace Elvelio.Tools.Observability.Logging;

class SerilogBasedLoggerFactory : ILoggerFactory
{
    public SerilogBasedLoggerFactory(SerilogConfigurationFactory loggerConfigurationFactory)
    {   
        this.loggerConfigurationFactory = loggerConfigurationFactory;
    }

    private readonly SerilogConfigurationFactory loggerConfigurationFactory;

    public ILogger Build(LogPrefix prefix)
    {
        var loggerConfiguration = loggerConfigurationFactory.Build(prefix);
        return new SerilogBasedLogger(loggerConfiguration.CreateLogger());
    }
}
