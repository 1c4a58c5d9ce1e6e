/*
 * Names one installer flow by a label, which is shown as a prompt choice, and holds the
 * executor-header pairs that make up that flow.
 */
using System.Diagnostics.CodeAnalysis;

namespace Paprika.Application.Installer.Data;

public class InstallerHandler
{
    [SetsRequiredMembers]
    public InstallerHandler(string label, IList<ExecutorHeaderPair> executors)
    {
        Label = label;
        Executors = executors;
    }

    public required string Label { get; init; }
    public required IList<ExecutorHeaderPair> Executors { get; init; }
}
