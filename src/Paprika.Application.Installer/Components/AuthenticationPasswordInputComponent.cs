/*
 * Prompts for the account password with masked input, and uses a preset default when the user just
 * presses Enter.
 */
using Spectre.Console;

namespace Paprika.Application.Installer.Components;

public class AuthenticationPasswordInputComponent : IInteractiveTextComponent
{
    public IPrompt<string> GetContent()
    {
        return new TextPrompt<string>("Enter your password:")
            .DefaultValue("PASSWORD_PLACEHOLDER")
            .PromptStyle(new Style(Color.LightSlateGrey))
            .Secret();
    }
}
