/*
 * Pairs an executor with the header component for its section. The constructor sets both required
 * properties, so callers need no object initializer.
 */
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Executors;
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Application.Installer.Data;

public class ExecutorHeaderPair
{
    [SetsRequiredMembers]
    public ExecutorHeaderPair(IExecutor executor, IRenderableComponent header)
    {
        Executor = executor;
        Header = header;
    }

    public required IExecutor Executor { get; init; }
    public required IRenderableComponent Header { get; init; }
}
