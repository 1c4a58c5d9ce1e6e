/*
 * Prompts for the account email, offers a preset default, and asks again until the input matches a
 * simple address pattern.
 */
using Spectre.Console;
using System.Text.RegularExpressions;

namespace Paprika.Application.Installer.Components;

public partial class AuthenticationEmailAddressInputComponent : IInteractiveTextComponent
{
    public IPrompt<string> GetContent()
    {
        return new TextPrompt<string>("Enter your email address:")
            .DefaultValue("developer@company.example")
            .PromptStyle(new Style(Color.LightSlateGrey))
            .ValidationErrorMessage("Please enter a valid email address!")
            .Validate(email => EmailPattern().IsMatch(email));
    }

    [GeneratedRegex(@"^[\w-\.]+@([\w-]+\.)+[\w-]+$")]
    private static partial Regex EmailPattern();
}
