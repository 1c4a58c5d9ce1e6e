/*
 * Builds the prompt that asks which installer handler to run for an appliance already stored in
 * local metadata. The prompt text shows the stored appliance id, and each choice is a handler's
 * label.
 */
using Elvelio.Appliances.Core;
using Paprika.Application.Installer.Data;
using Paprika.Application.Metadata;
using Spectre.Console;
using System.Text;

namespace Paprika.Application.Installer.Components;

public class ApplianceInstallerHandlerComponent(IList<InstallerHandler> handlers) : IInteractiveComponent<string>
{
    private readonly IList<InstallerHandler> handlers = handlers;

    public IPrompt<string> GetContent()
    {
        string prompt = BuildPromptMessage(ApplicationMetadata.Core.Appliance.Get().Result);
        // The prompt returns the chosen label string, not the handler, so labels need to be
        // distinct to tell handlers apart.
        IEnumerable<string> choices = handlers.Select(h => h.Label);
        return new SelectionPrompt<string>()
            .Title(prompt)
            .AddChoices(choices);
    }

    private static string BuildPromptMessage(Appliance appliance)
    {
        StringBuilder sb = new();
        return sb
            .AppendLine($"We detected that this is the same appliance as the one you installed previously <{appliance.Id}>.")
            .Append("What do you want to do?")
            .ToString();
    }
}
