/*
 * Tests shared library pieces used by the installer. These are a polymorphic JSON converter that
 * picks an appliance-parameters subtype from a discriminator value, appliance model metadata and
 * URI routing, environment-variable configuration, time-cached providers, a chain of
 * responsibility, change sets, file name and path types, and the logging and tracing setup with
 * and without a Sentry DSN. Several tests change process-wide state: environment variables,
 * Console.Out and the static Sentry SDK. Each of those restores the state in a finally block so
 * later tests see the original values. The converter tests all go through ReadParameters, which
 * registers two cases and lets each test adjust the builder.
 */
using Elvelio.Appliances.API.Adapter;
using Elvelio.Appliances.Core;
using Elvelio.Appliances.Core.Attributes;
using Elvelio.Appliances.Core.Parameters.Belravik;
using Elvelio.Tools.Application.Adapter.Http;
using Elvelio.Tools.Generics.Configuration;
using Elvelio.Tools.Generics.Patterns.Behavioral;
using Elvelio.Tools.Generics.Patterns.Building;
using Elvelio.Tools.Generics.Patterns.Caching;
using Elvelio.Tools.Generics.Patterns.Changes;
using Elvelio.Tools.Media;
using Elvelio.Tools.Media.Paths;
using Elvelio.Tools.Observability.Core;
using Elvelio.Tools.Observability.Core.Sentry;
using Elvelio.Tools.Observability.Logging;
using Elvelio.Tools.Observability.Logging.Messages;
using Elvelio.Tools.Observability.Tracing;
using Elvelio.Tools.Serialization.JsonConverters.Polymorphism;
using Elvelio.Tools.Serialization.JsonConverters.Polymorphism.Descriptors;
using EnumsNET;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Sentry;

namespace Paprika.Application.Installer.Tests;

public class ToolsTests
{
    /// <summary>
    /// Registers two subtypes keyed by enum member and deserializes with the built converter; a
    /// literal JSON null comes back as a null reference.
    /// </summary>
    private static ApplianceParameters? ReadParameters(string json, Action<PolymorphicConverterBuilder<ApplianceParameters, ApplianceModelType>>? configure = null)
    {
        var builder = new PolymorphicConverterBuilder<ApplianceParameters, ApplianceModelType>()
            .Add<BelravikV1ApplianceParameters>(ApplianceModelType.BelravikV1)
            .Add<LineV1ApplianceParameters>(ApplianceModelType.LineV1);
        // The hook must run before Build, since only the built converter reaches the serializer;
        // tests use it to swap the discriminator key or make the discriminator optional.
        configure?.Invoke(builder);
        return JsonConvert.DeserializeObject<ApplianceParameters>(json, builder.Build());
    }

    [Fact]
    public void PolymorphicConverter_ReadsTheCaseNamedByTheDiscriminator()
    {
        // No discriminator setting is changed here, so the builder's default reads the "type" key,
        // and its value is the enum member name.
        var parameters = ReadParameters("""{"type":"LineV1","id":"6f1c2a5e-0d4b-4a8e-9a51-3b1f6c7d8e90","temperature":37.0,"oxygenPercentage":0.05}""");

        // Assert.IsType returns the cast instance, so the following checks read subtype-only
        // fields; decimal values are compared as m literals.
        var line = Assert.IsType<LineV1ApplianceParameters>(parameters);
        Assert.Equal(Guid.Parse("6f1c2a5e-0d4b-4a8e-9a51-3b1f6c7d8e90"), line.Id);
        Assert.Equal(37.0m, line.Temperature);
        Assert.Equal(0.05m, line.OxygenPercentage);
    }

    /// <summary>
    /// These are three ways to locate the same discriminator. The literal provider uses "model" as
    /// given. The camel-case provider turns "Model" into "model". The nested provider first enters
    /// the "appliance" object and then reads "model" inside it.
    /// </summary>
    public static TheoryData<IPolymorphicDiscriminatorProvider, string> DiscriminatorKeys => new()
    {
        { new LiteralPolymorphicDiscriminatorProvider("model"), """{"model":"BelravikV1"}""" },
        { new CamelCasePolymorphicDiscriminatorProvider("Model"), """{"model":"BelravikV1"}""" },
        { new NestedPolymorphicDiscriminatorProvider(new LiteralPolymorphicDiscriminatorProvider("appliance"), new CamelCasePolymorphicDiscriminatorProvider("Model")), """{"appliance":{"model":"BelravikV1"}}""" }
    };

    [Theory]
    [MemberData(nameof(DiscriminatorKeys))]
    public void PolymorphicConverter_FindsTheDiscriminatorUnderItsKey(IPolymorphicDiscriminatorProvider provider, string json)
    {
        // The provider replaces the default "type" key; the JSON holds only the discriminator, so
        // the test checks only which subtype is chosen.
        Assert.IsType<BelravikV1ApplianceParameters>(ReadParameters(json, builder => builder.DiscriminatorProvider(provider)));
    }

    [Fact]
    public void PolymorphicConverter_OptionalDiscriminatorMissingOrNullValue_GivesNoInstance()
    {
        // With Optional(), a missing discriminator yields null instead of an exception.
        Assert.Null(ReadParameters("""{"temperature":37.0}""", builder => builder.Optional()));
        // A literal null yields null even without Optional.
        Assert.Null(ReadParameters("null"));
    }

    [Fact]
    public void PolymorphicConverter_MissingOrUnknownDiscriminator_Throws()
    {
        // Without Optional, a missing key throws, and the message quotes the configured key name.
        var missing = Assert.Throws<JsonSerializationException>(() => ReadParameters("""{"temperature":37.0}""", builder => builder.DiscriminatorPropertyName("model")));
        Assert.Contains("\"model\"", missing.Message);

        // This converter knows only LineV1, so a valid enum name with no registered subtype throws
        // InvalidProgramException, a different exception from the missing-key case.
        var lineOnly = new PolymorphicConverterBuilder<ApplianceParameters, ApplianceModelType>().Add<LineV1ApplianceParameters>(ApplianceModelType.LineV1).Build();
        Assert.Throws<InvalidProgramException>(() => JsonConvert.DeserializeObject<ApplianceParameters>("""{"type":"BelravikV1"}""", lineOnly));
    }

    /// <summary>
    /// Supplies the base URI that Get extends with family, segment-version and path pieces.
    /// </summary>
    private class AppliancesUri : HttpAdapterUriProvider<AppliancesApiAdapter>
    {
        public override string GetBaseUri() => "http://platform/appliances/";
    }

    /// <summary>
    /// Both models share family and version 1, so the routes differ only in the second piece. That
    /// piece is the segment name, then "-v", then the version, e.g. LineV1 gives "Line-v1".
    /// </summary>
    [Theory]
    [InlineData(ApplianceModelType.BelravikV1, ApplianceModelSegment.Belravik, "IPRSSPRSV1", "http://platform/appliances/Belravik/Belravik-v1/parameters")]
    [InlineData(ApplianceModelType.LineV1, ApplianceModelSegment.Line, "IPRSSLINV1", "http://platform/appliances/Belravik/Line-v1/parameters")]
    public void ApplianceModel_GivesFamilySegmentVersionPrefixAndRoute(ApplianceModelType model, ApplianceModelSegment segment, string prefix, string route)
    {
        Assert.Equal(ApplianceModelFamily.Belravik, model.GetFamily());
        Assert.Equal(segment, model.GetSegment());
        Assert.Equal(1, model.GetVersion());
        // The registration prefix comes from an attribute on the enum member, read through
        // EnumsNET.
        Assert.Equal(prefix, Enums.GetAttributes(model)!.Get<ApplianceModelTypeRegistrationAttribute>()!.GetRegistrationPrefix());
        Assert.Equal(route, new AppliancesUri().Get(model, "/parameters").ToString());
    }

    [Fact]
    public void Configuration_ReadsVariablesLoadedFromAnEnvFile()
    {
        // A unique prefix keeps these process-wide variables from colliding with real ones or with
        // other tests.
        var prefix = "PAPRIKA_TEST_" + Guid.NewGuid().ToString("N");
        var file = Path.GetTempFileName();
        var id = Guid.NewGuid();
        try
        {
            // Lines are KEY=VALUE. The URL value itself contains '?' and '=', and it must come
            // back whole.
            File.WriteAllLines(file, [$"{prefix}_NAME=line", $"{prefix}_COUNT=12", $"{prefix}_RATE=0.25", $"{prefix}_ID={id}", $"{prefix}_WORD=twelve", $"{prefix}_URL=http://platform/?a=b"]);
            // The loaded values land in the process environment, which is why the finally block
            // clears each one.
            EnvironmentFile.LoadFromFilePath(file);

            Assert.Equal("line", EnvironmentVariable.GetRequiredString(prefix + "_NAME"));
            Assert.Equal("http://platform/?a=b", EnvironmentVariable.GetRequiredString(prefix + "_URL"));
            Assert.Equal(12, EnvironmentVariable.GetRequiredInteger(prefix + "_COUNT"));
            Assert.Equal(0.25m, EnvironmentVariable.GetRequiredNumber(prefix + "_RATE"));
            Assert.Equal(id, EnvironmentVariable.GetRequiredGuid(prefix + "_ID"));
            // The optional getter returns the parsed 12 when present, but falls back to the
            // default 3 for the unparseable "twelve".
            Assert.Equal(12, EnvironmentVariable.GetOptionalInteger(prefix + "_COUNT", 3));
            Assert.Equal(3, EnvironmentVariable.GetOptionalInteger(prefix + "_WORD", 3));
            Assert.Equal("none", EnvironmentVariable.GetOptionalString(prefix + "_MISSING", "none"));
            // The required getters throw InvalidOperationException both for an absent name and for
            // a value that does not parse.
            Assert.Throws<InvalidOperationException>(() => EnvironmentVariable.GetRequiredString(prefix + "_MISSING"));
            Assert.Throws<InvalidOperationException>(() => EnvironmentVariable.GetRequiredInteger(prefix + "_WORD"));
        }
        finally
        {
            File.Delete(file);
            // Only the written names are cleared; _MISSING was never set.
            foreach (var name in new[] { "NAME", "COUNT", "RATE", "ID", "WORD", "URL" })
            {
                Environment.SetEnvironmentVariable(prefix + "_" + name, null);
            }
        }
    }

    [Theory]
    [InlineData(null, ApplicationEnvironmentType.Development)]
    [InlineData("Staging", ApplicationEnvironmentType.Staging)]
    [InlineData("Production", ApplicationEnvironmentType.Production)]
    public void ApplicationEnvironment_TypeFollowsTheVariable(string? value, ApplicationEnvironmentType type)
    {
        // The previous value is saved so the shared variable is restored even when the assertion
        // fails.
        var previous = Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT");
        Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT", value);
        try
        {
            Assert.Equal(type, ApplicationEnvironment.Type);
        }
        finally
        {
            Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT", previous);
        }
    }

    /// <summary>
    /// Each Get increments Calls, so a returned value shows how many underlying calls ran. The
    /// parameterised Get puts the parameter in the tens, so parameter 4 on the third call gives 43.
    /// </summary>
    private class Counter : IAsyncProvider<int>, IAsyncProvider<int, int>
    {
        public int Calls;
        public Task<int> Get() => Task.FromResult(++Calls);
        public Task<int> Get(int parameter) => Task.FromResult(parameter * 10 + ++Calls);
    }

    [Fact]
    public async Task TimeCachedProviderAndFactory_ReuseTheLastResultUntilItExpires()
    {
        var counter = new Counter();
        // The result is cached for 500 ms. The second call inside that window returns the cached
        // 1. After the 600 ms delay the entry has expired, so the counter runs again and gives 2.
        var provider = new TimeCachedAsyncProvider<int>(counter, TimeSpan.FromMilliseconds(500));
        Assert.Equal(1, await provider.Get());
        Assert.Equal(1, await provider.Get());
        await Task.Delay(600);
        Assert.Equal(2, await provider.Get());

        // This wraps the counter with the fixed parameter 4. Calls is already 2, so the first
        // build gives 4*10+3 = 43.
        var factory = new TimeCachedAsyncFactory<int>(new AsyncFactoryFromAsyncProvider<int, int>(counter, 4));
        Assert.Equal(43, await factory.Build());
        await Task.Delay(50);
        // Still 43 rather than 44, so the second build 50 ms later was served from the cache.
        Assert.Equal(43, await factory.Build());
    }

    private record Handler(string Name, int Limit) : IResponsibilityHandler<int>
    {
        /// <summary>
        /// A handler accepts every parameter up to and including its limit.
        /// </summary>
        public bool IsResponsibleFor(int parameter) => parameter <= Limit;
    }

    [Fact]
    public void ChainOfResponsibility_PicksResponsibleHandlers_OrThrowsWhenNoneIs()
    {
        // Handlers are checked in list order. For 4, "small" (limit 1) declines and "medium"
        // (limit 5) is the first to accept. "large" also accepts, so both appear in the full list.
        // 10 exceeds every limit, so it throws InvalidProgramException.
        var chain = new ChainOfResponsibility<Handler, int>([new Handler("small", 1), new Handler("medium", 5), new Handler("large", 9)]);

        Assert.Equal("medium", chain.GetFirstResponsibilityHandler(4).Name);
        Assert.Equal(["medium", "large"], chain.GetAllResponsibilityHandlers(4).Select(handler => handler.Name));
        Assert.Throws<InvalidProgramException>(() => chain.GetFirstResponsibilityHandler(10));
    }

    private record Append(string Text) : IChange<string>
    {
        public string Apply(string value) => value + Text;
    }

    [Fact]
    public void ChangeSet_AppliesChangesInOrder()
    {
        // Then runs the left change first and then the set in its given order: "a" becomes "ab",
        // then "abc", then "abcd".
        Assert.Equal("abcd", new Append("b").Then(new ChangeSet<string>(new Append("c"), new Append("d"))).Apply("a"));
    }

    [Fact]
    public void FileNamesAndTypes_FollowMimeCodes()
    {
        // Parse splits the name from the extension, and the file type's MIME code is derived from
        // that extension.
        var name = FileName.Parse("report.pdf");
        Assert.Equal("report", name.Name);
        Assert.Equal("application/pdf", name.FileType.MimeCode);
        // FromMimeCode maps the MIME code back to an extension; the explicit string conversion
        // joins name and extension.
        Assert.Equal("photo.png", (string)FileName.FromMimeCode("photo", "image/png"));
        // Converting a FilePath to FileType uses its last element's extension.
        Assert.Equal("image/jpeg", ((FileType)new FilePath("images", "photo.jpg")).MimeCode);

        // A byte array converts implicitly to BinaryData, which exposes the bytes as
        // ReadOnlyMemory.
        BinaryData data = new byte[] { 1, 2, 3 };
        Assert.Equal(3, data.Length);
        Assert.Equal([1, 2, 3], ((ReadOnlyMemory<byte>)data).ToArray());
    }

    [Fact]
    public void FilePaths_JoinCompareAndFormatBySeparator()
    {
        // The / operator appends paths. The string becomes a one-element path, the nested
        // two-element FilePath is flattened, and the result has four elements.
        FilePath path = (FilePath)"data" / new FilePath("appliances", "slots") / FileName.FromExtension("slot", ".json");

        // A FilePath enumerates as its elements.
        Assert.Equal(["data", "appliances", "slots", "slot.json"], path);
        // Equality and hash codes depend only on the element sequence, not on how the path was
        // built.
        Assert.Equal(new FilePath("data", "appliances", "slots", "slot.json"), path);
        Assert.True(path == new FilePath(new FilePath("data", "appliances"), new FilePath("slots", "slot.json")));
        Assert.Equal(new FilePath("data", "appliances", "slots", "slot.json").GetHashCode(), path.GetHashCode());
        Assert.True(path != new FilePath("data", "appliances", "slot.json"));
        // This wrapper formats with the given separator whatever the operating system.
        Assert.Equal(@"data\appliances\slots\slot.json", (string)new LiteralDirectorySeparatorFilePath(path, '\\'));

        // The leading empty element produces a rooted path, e.g. "/tmp/slot.json" with a '/'
        // separator; converting it to a FilePath and back must reproduce the same string.
        var system = string.Join(Path.DirectorySeparatorChar, "", "tmp", "slot.json");
        Assert.Equal(system, (string)new OperatingSystemBasedFilePath(OperatingSystemBasedFilePath.ToFilePath(system)));
    }

    /// <summary>
    /// A minimal log record with no exception, for feeding the prefixed wrappers.
    /// </summary>
    internal record Record(LogLevel Level, string MessageTemplate, params object[] Parameters) : ILogRecord
    {
        public Exception? Exception => null;
    }

    /// <summary>
    /// Redirects Console.Out while the action runs and restores it in finally, even if the action
    /// throws.
    /// </summary>
    internal static string CaptureConsole(Action action)
    {
        var previous = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(previous);
        }

        return output.ToString();
    }

    [Fact]
    public void Observability_WithoutDsn_LogsWithPrefixAndTracesWithSentryOff()
    {
        var services = new ServiceCollection();
        // The variable name is unique and never set, so the provider finds no DSN and Sentry stays
        // disabled.
        var dsn = new SentryDsnFromEnvironmentVariableProvider("PAPRIKA_TEST_DSN_" + Guid.NewGuid().ToString("N"));
        // The name passed to WithLogging appears as the bracketed "[TEST]" prefix on each console
        // line.
        new ObservabilityConfigurationBuilder(services, "TEST").WithSentry(dsn).WithLogging("TEST").WithTracing(dsn).Build();
        using var provider = services.BuildServiceProvider();

        var output = CaptureConsole(() =>
        {
            var logger = provider.GetRequiredService<Elvelio.Tools.Observability.Logging.ILogger>();
            // The trailing 7 fills {Slot}, rendering "Slot 7 moved".
            logger.Warning("Slot {Slot} moved", null, 7);
            // The wrapper inserts "[STEP]" before the message, while the level still comes from
            // the inner record, here ERR.
            logger.Log(new PrefixedLogRecord("STEP", new Record(LogLevel.Error, "Group {Group} failed", "SG #10")));
            logger.Information(new PrefixedLogMessage("STEP", new Record(LogLevel.Information, "Saved {Count} groups", 10)));
        });

        Assert.False(SentrySdk.IsEnabled);
        // ".*" skips whatever the formatter writes between the prefix and the three-letter level
        // tag.
        Assert.Matches(@"\[TEST\] .*\[WRN\] Slot 7 moved", output);
        Assert.Matches(@"\[TEST\] .*\[ERR\] \[STEP\] Group SG #10 failed", output);
        Assert.Matches(@"\[TEST\] .*\[INF\] \[STEP\] Saved 10 groups", output);

        var tracer = provider.GetRequiredService<ITracer>();
        // Without Sentry the tracer still hands out disposable transactions and spans. Set returns
        // the child span, so it chains.
        using var transaction = tracer.GetTransaction("install", "installer");
        using var span = tracer.GetSpan("storage", "storage_read", transaction);
        using var child = span.StartChild("parse").Set("bytes", 3);
        Assert.NotNull(child.Span);
        // GetSpan already started the span, so starting it again throws. After Finish, no child
        // may be started.
        Assert.Throws<InvalidOperationException>(() => span.Start());
        span.Finish();
        Assert.Throws<InvalidOperationException>(() => span.StartChild("late"));
    }

    [Fact]
    public void Observability_WithDsnVariable_StartsSentryAndRealTransactions()
    {
        var variable = "PAPRIKA_TEST_DSN_" + Guid.NewGuid().ToString("N");
        // The DSN is well formed and points at the loopback address; the test checks only that the
        // SDK starts and that spans link.
        Environment.SetEnvironmentVariable(variable, "http://key@127.0.0.1:9/1");
        try
        {
            var services = new ServiceCollection();
            // WithTracing alone, with no Build call, is enough to initialise the SDK.
            new ObservabilityConfigurationBuilder(services, "TEST").WithTracing(new SentryDsnFromEnvironmentVariableProvider(variable));
            Assert.True(SentrySdk.IsEnabled);

            using var provider = services.BuildServiceProvider();
            using var transaction = provider.GetRequiredService<ITracer>().GetTransaction("install", "installer");
            var sentryTransaction = Assert.IsAssignableFrom<ITransactionTracer>(transaction.Span);
            Assert.Equal("install", sentryTransaction.Name);
            // A child started from the transaction reports the transaction's SpanId as its parent.
            Assert.Equal(sentryTransaction.SpanId, transaction.StartChild("step").Span!.ParentSpanId);
        }
        finally
        {
            Environment.SetEnvironmentVariable(variable, null);
            // SentrySdk is static, so closing it keeps later tests from seeing an enabled SDK.
            SentrySdk.Close();
        }
    }
}
