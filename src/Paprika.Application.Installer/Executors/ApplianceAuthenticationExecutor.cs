/*
 * Prompts for an email address and password, authenticates them through the adapter inside a live
 * status spinner, and stores them in the runtime parameters only after the account is shown to
 * hold every required permission. Execute drives the flow, and HandleCredentials validates before
 * it sets, so an exception from authentication or from the permission check skips storage. A
 * failed status task ends in QuitIfFailed, which renders an error and exits the process.
 */
using Elvelio.Authentication.Adapter;
using Elvelio.Authentication.Adapter.Data;
using Elvelio.Tools.Application.Adapter.Identity;
using Elvelio.Tools.Observability.Logging;
using Paprika.Application.Installer.Components;
using Spectre.Console;

namespace Paprika.Application.Installer.Executors;

public class ApplianceAuthenticationExecutor : IExecutor
{

    private readonly AuthenticationAdapter authenticationAdapter;
    private readonly RuntimeAuthenticationParameters authenticationParameters;
    private readonly ILogger logger;


    public ApplianceAuthenticationExecutor(AuthenticationAdapter authenticationAdapter, RuntimeAuthenticationParameters authenticationParameters, ILogger logger)
    {
        this.authenticationAdapter = authenticationAdapter;
        this.authenticationParameters = authenticationParameters;
        this.logger = logger;
    }

    /// <summary>
    /// Exact strings matched against the authenticated user's permission list; if any one is
    /// missing, the login is rejected.
    /// </summary>
    private static readonly string[] RequiredPermissions = [
        "APPLIANCE WRITE",
        "APPLIANCE SLOT WRITE",
        "APPLIANCE SLOT GROUP WRITE", 
        "APPLIANCE PARAMETERS WRITE",
        "FIRMWARE READ"
    ];

    public async Task Execute()
    {
        Renderer.Prompt(new AuthenticationEmailAddressInputComponent(), out var emailAddress);
        Renderer.Prompt(new AuthenticationPasswordInputComponent(), out var password);
        
        // ContinueWith runs QuitIfFailed once the status task finishes, whether it succeeded or
        // faulted, and awaiting the returned task waits for that check too.
        await Renderer.Status().AutoRefresh(true)
            .StartAsync("Validating credentials...", context=> HandleCredentials(context, emailAddress, password))
            .ContinueWith(QuitIfFailed);
    }


    private async Task HandleCredentials(StatusContext context, string emailAddress, string password)
    {
        await ValidateCredentials(emailAddress, password);
        SetCredentials(context, emailAddress, password);
    }
    
    private async Task ValidateCredentials( string emailAddress, string password)
    {
        var authenticateRequest = new AuthenticateRequest(emailAddress, password);
        var response = await this.authenticationAdapter.Authenticate(authenticateRequest);
        
        // Any() stops at the first permission the user lacks; the exception thrown here faults the
        // status task, and QuitIfFailed reports it.
        if (RequiredPermissions.Any(permission => !response.User.Permissions.Contains(permission)))
        {
            throw new Exception("User doesn't have required permissions.");
        }
        
        Renderer.Render(new FeedbackSuccessComponent($"Successfully validated as {response.User.FullName} <{response.User.Email} at {response.User.ScopeCustomer.Name}>!"), logger);
    }

    private void SetCredentials(StatusContext context, string emailAddress, string password)
    {
        context.Status("Setting up validated credentials...");
        this.authenticationParameters.SetCredentials(emailAddress, password);
        Renderer.Render(new FeedbackSuccessComponent("Credentials are configured in process environment."), logger);
    }

    private void QuitIfFailed(Task task)
    {
        if (task.IsCompletedSuccessfully)
        {
            return;
        }
        
        // Exception is null for a canceled task, so the message falls back to empty and the error
        // text ends after its fixed sentence.
        var exceptionMessage = task.Exception?.Message ?? string.Empty;
        
        Renderer.Render(new FeedbackErrorComponent($"Couldn't validate your credentials. {exceptionMessage}"), logger);
        // Exit code -1 ends the whole process instead of returning to the caller.
        Environment.Exit(-1);
    }
}
