using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace Belrenix.Tests.Cli;

/// <summary>
/// Runs the built CLI (belrenix.dll) against the built service stand-in, each from its own build
/// output beside this test assembly's configuration. The fixture starts one stand-in on a free
/// loopback port and signs in once in its own HOME; tests that need another stand-in or HOME make
/// their own.
/// </summary>
public sealed class CliFixture : IAsyncLifetime
{
    static readonly DirectoryInfo Output = new(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
    static readonly string Root = FindRoot(Output);
    static readonly string Dotnet = Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet";
    public static readonly string CliDll = BuildOutput("001_BelrenixCLI", "belrenix.dll");
    static readonly string StandInDll = BuildOutput("stubs/ServiceStandIn", "ServiceStandIn.dll");
    static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);

    // ReturnCode values of the CLI's Program.cs.
    public const int Unauthorized = 2, InvalidArgument = 3, NotFound = 4;

    readonly string _temp = Directory.CreateTempSubdirectory("belrenix-cli-tests-").FullName;
    readonly List<CliProcess> _standIns = new();

    public string Url { get; private set; } = "";
    public string Home { get; private set; } = "";

    public async Task InitializeAsync()
    {
        Url = await StartStandIn();
        Home = NewFolder();
        await Login(Home, Url);
    }

    public Task DisposeAsync()
    {
        _standIns.ForEach(s => s.Dispose());
        Directory.Delete(_temp, recursive: true);
        return Task.CompletedTask;
    }

    public string NewFolder() => Directory.CreateDirectory(Path.Combine(_temp, Guid.NewGuid().ToString("N"))).FullName;

    /// <summary>Starts a stand-in with the given settings and returns its URL once it answers.</summary>
    public async Task<string> StartStandIn(params string[] settings)
    {
        string url = $"http://127.0.0.1:{FreePort()}";
        var standIn = new CliProcess(Dotnet, [StandInDll, "--urls", url, .. settings], new());
        _standIns.Add(standIn);
        using var client = new HttpClient();
        for (var stopwatch = Stopwatch.StartNew(); ; await Task.Delay(200))
        {
            try
            {
                // An unsigned request gets 401 once the stand-in is up.
                await client.GetAsync(url + "/v1/labels");
                return url;
            }
            catch (HttpRequestException) when (stopwatch.Elapsed < Timeout && !standIn.HasExited)
            {
            }
        }
    }

    public CliProcess StartCli(string home, string url, params string[] args) =>
        new(Dotnet, [CliDll, .. args], CliEnvironment(home, url));

    public static Dictionary<string, string> CliEnvironment(string home, string url) => new()
    {
        ["HOME"] = home, ["HP_CLI_TARGET_ENV"] = "localdev", ["HP_CLI_LOCALDEV_URL"] = url
    };

    public async Task<(int ExitCode, string Output)> Run(params string[] args) => await RunIn(Home, Url, args);

    public async Task<(int ExitCode, string Output)> RunIn(string home, string url, params string[] args)
    {
        using var cli = StartCli(home, url, args);
        return (await cli.Exit(), cli.Output);
    }

    /// <summary>
    /// Runs login and follows the printed authorize URL as a browser would: the stand-in answers
    /// with a redirect to the CLI's loopback listener, whose page the test then opens.
    /// </summary>
    public async Task<string> Login(string home, string url)
    {
        using var cli = StartCli(home, url, "login");
        string authorizeUrl = (await cli.WaitFor("code_challenge_method=S256")).Split('\n').Single(l => l.Contains("/authorize?")).Trim();
        using var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        var redirect = await browser.GetAsync(authorizeUrl);
        Assert.Equal(HttpStatusCode.Redirect, redirect.StatusCode);
        await browser.GetAsync(redirect.Headers.Location);
        Assert.Equal(0, await cli.Exit());
        return cli.Output;
    }

    /// <summary>Writes a custom app package directory that the CLI's reader accepts.</summary>
    public string Package(string name, string authType)
    {
        string directory = NewFolder();
        File.WriteAllText(Path.Combine(directory, "package.json"), $$"""
            { "name": "{{name}}", "version": "1.0.0", "scripts": { "up": "node up.js" },
              "dependencies": { "@belrenix/hypersync-sdk": "^3.1.0" },
              "app_belrenix": { "appType": "hypersync", "name": "{{name}}", "authType": "{{authType}}",
                "category": "other", "descriptionCapabilities": "Reads records." } }
            """);
        File.WriteAllText(Path.Combine(directory, ".env"),
            "oauth_client_id=a\noauth_client_secret=b\noauth_scope=c\noauth_authorization_url=d\noauth_token_url=e\n");
        return directory;
    }

    static string FindRoot(DirectoryInfo folder) =>
        File.Exists(Path.Combine(folder.FullName, "Belrenix.slnx")) ? folder.FullName : FindRoot(folder.Parent!);

    // The test assembly sits in bin/<configuration>/<framework>; the projects it runs sit alike.
    static string BuildOutput(string project, string file) =>
        Path.Combine(Root, project, "bin", Output.Parent!.Name, Output.Name, file);

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>A child process whose output is collected, with every wait bounded in time.</summary>
    public sealed class CliProcess : IDisposable
    {
        readonly Process _process;
        readonly StringBuilder _output = new();

        public CliProcess(string fileName, IEnumerable<string> args, Dictionary<string, string> environment)
        {
            var startInfo = new ProcessStartInfo(fileName, args)
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            foreach (var (key, value) in environment) startInfo.Environment[key] = value;
            _process = Process.Start(startInfo)!;
            _process.OutputDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.ErrorDataReceived += (_, e) => { lock (_output) _output.AppendLine(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        public string Output { get { lock (_output) return _output.ToString(); } }

        public bool HasExited => _process.HasExited;

        public void Send(string text)
        {
            _process.StandardInput.Write(text);
            _process.StandardInput.Flush();
        }

        public async Task<string> WaitFor(string text)
        {
            for (var stopwatch = Stopwatch.StartNew(); !Output.Contains(text); await Task.Delay(100))
            {
                if (stopwatch.Elapsed > Timeout || _process.HasExited)
                    throw new TimeoutException($"No \"{text}\" in the output:\n{Output}");
            }
            return Output;
        }

        public async Task<int> Exit()
        {
            using var cancel = new CancellationTokenSource(Timeout);
            try
            {
                await _process.WaitForExitAsync(cancel.Token);
            }
            catch (OperationCanceledException)
            {
                throw new TimeoutException("The process did not end:\n" + Output);
            }
            return _process.ExitCode;
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill(entireProcessTree: true);
            _process.Dispose();
        }
    }
}

[CollectionDefinition("Cli")]
public class CliCollection : ICollectionFixture<CliFixture>;
