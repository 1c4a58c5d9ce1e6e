/*
 * Wraps Spectre.Console output for the installer. Components render through AnsiConsole,
 * optionally logging first. Executors start only after their header is drawn. ProgressTask runs an
 * async action over each item in turn while it advances one progress bar.
 */
using Paprika.Application.Installer.Components;
using Paprika.Application.Installer.Executors;
using Spectre.Console;
using Spectre.Console.Rendering;
using Elvelio.Tools.Observability.Logging;

namespace Paprika.Application.Installer;

public static class Renderer
{
    private static void Render(IRenderable renderable)
    {
        AnsiConsole.Write(renderable);
    }

    public static void Render(IRenderableComponent component)
    {
        Render(component.GetContent());
    }

    public static void Render(IRenderableComponent component, ILogger logger)
    {
        component.LogMessage(logger);

        Render(component.GetContent());
    }

    public static Task Execute(IExecutor executor, IRenderableComponent header)
    {
        Render(header);

        // The task is returned unawaited, so the header is on screen when the work starts, and a
        // failure surfaces where the caller awaits it.
        return executor.Execute();
    }

    public static Task<TOutput> Execute<TOutput>(IExecutor<TOutput> executor, IRenderableComponent header)
    {
        Render(header);

        return executor.Execute();
    }

    public static void Prompt<TData>(IInteractiveComponent<TData> component, out TData data)
    {
        data = AnsiConsole.Prompt(component.GetContent());
    }

    public static Status Status()
    {
        return AnsiConsole.Status();
    }

    private static Progress Progress()
    {
        return AnsiConsole.Progress();
    }

    public static async Task<IEnumerable<P>> ProgressTask<T, P>(
        string taskName,
        IEnumerable<T> items,
        Func<T, Task<P>> action
    )
    {
        List<P> result = [];

        await Progress()
            .StartAsync(async context =>
            {
                // Enumerated once, so the count used for each increment matches the items
                // processed.
                List<T> listOfItems = items.ToList();

                ProgressTask task = context.AddTask(taskName);

                foreach (T item in listOfItems)
                {
                    result.Add(await action(item));

                    // Each item adds 100/count, so three items advance 33.33 each and reach 100
                    // after the last; with an empty list the loop never divides.
                    task.Increment(100.0 / listOfItems.Count);
                }
            });

        return result;
    }
}
