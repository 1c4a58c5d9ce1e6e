/*
 * Builds a prompt asking which appliance model is being installed, with one choice for each model
 * that has a registered installer.
 */
using Elvelio.Appliances.Core;
using Paprika.Application.Installer.Installers;
using Spectre.Console;
using System.Collections.Immutable;

namespace Paprika.Application.Installer.Components;

public class ApplianceModelInputComponent(IEnumerable<IApplianceInstaller> installers) : IInteractiveComponent<ApplianceModelType>
{
    private readonly IEnumerable<IApplianceInstaller> installers = installers;

    public IPrompt<ApplianceModelType> GetContent()
    {
        // The sorted set removes duplicate models and orders choices by the model type's default
        // comparison, so two installers for one model give a single entry.
        IEnumerable<ApplianceModelType> modelTypes = installers.Select(installer => installer.Model).ToImmutableSortedSet();
        return new SelectionPrompt<ApplianceModelType>()
            .Title("Which model is this appliance?")
            .AddChoices(modelTypes)
            .PageSize(10);
    }
}
