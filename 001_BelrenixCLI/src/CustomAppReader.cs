/*
 * Turns a custom app package directory into a CustomApp ready for upload and rejects invalid
 * packages. Read first collects every file under the directory. It then parses package.json,
 * accepts only the hypersync app type, checks the scripts and the SDK dependency, deserialises the
 * package and verifies the required attributes. OAuth apps must also ship a .env file that names
 * each OAuth setting. Validation failures surface as ArgumentException with a message meant for
 * the user.
 */
using System.Runtime.InteropServices;
using System.Text.Json;
using Belrenix.Api.Models;
using Belrenix.CLI.Models;

namespace Belrenix.CLI;

public class CustomAppReader
{
    public static CustomApp Read(string directory, HpEnvironment targetEnvironment)
    {
        string packageJsonPath = Path.Combine(directory, "package.json");
        if (!File.Exists(packageJsonPath))
        {
            throw new ArgumentException("Invalid directory: package.json not found.");
        }

        var files = new List<CustomAppFile>();
        // Files are gathered before package.json is parsed. package.json itself and .env are among
        // the uploaded files, with paths relative to the package root.
        AddFilesAndFolders(files, packageRoot: directory, directory);

        CustomApp customApp;
        try
        {
            var packageJson = File.ReadAllText(packageJsonPath);
            using JsonDocument doc = JsonDocument.Parse(packageJson);

            // GetProperty throws KeyNotFoundException when a property is absent, including the
            // scripts and dependencies lookups inside ValidatePackageJson, and the catch below
            // turns any of those into one package.json error.
            var appSettings = doc.RootElement.GetProperty("app_belrenix");
            var appType = appSettings.GetProperty("appType").GetString();
            if (appType == "hypersync")
            {
                ValidatePackageJson(doc);

                var package = JsonSerializer.Deserialize<Package<CustomHypersyncDefinition>>(packageJson)!;
                customApp = new CustomApp
                {
                    AppType = AppType.CustomApp,
                    PackageName = package.Name,
                    PackageVersion = package.Version,
                    AppDefinition = package.AppDefinition,
                    Files = files
                };
            }
            else
            {
                throw new ArgumentException("Invalid appType: " + appType);
            }
        }
        catch (KeyNotFoundException)
        {
            throw new ArgumentException("Invalid package.json: Missing or invalid belrenix_app setting.");
        }

        // The cast holds because only the hypersync branch assigns customApp. Empty strings fail
        // these checks just as missing values do.
        var customAppDefinition = (CustomHypersyncDefinition)customApp.AppDefinition;
        EnsurePackageAttribute("name", customApp.PackageName);
        EnsurePackageAttribute("version", customApp.PackageVersion);
        EnsurePackageAttribute("app_belrenix.name", customAppDefinition.Name);
        EnsurePackageAttribute("app_belrenix.authType", customAppDefinition.AuthType);
        EnsurePackageAttribute("app_belrenix.category", customAppDefinition.Category);
        EnsurePackageAttribute("app_belrenix.descriptionCapabilities", customAppDefinition.DescriptionCapabilities);

        if (String.Equals(customAppDefinition.AuthType, "oauth"))
        {
            string envPath = Path.Combine(directory, ".env");
            if (!File.Exists(envPath))
            {
                throw new ArgumentException("Invalid directory: .env file with required OAuth settings missing.");
            }

            string env = File.ReadAllText(envPath);
            EnsureEnvVariable(env, "oauth_client_id");
            EnsureEnvVariable(env, "oauth_client_secret");
            EnsureEnvVariable(env, "oauth_scope");
            EnsureEnvVariable(env, "oauth_authorization_url");
            EnsureEnvVariable(env, "oauth_token_url");
        }

        return customApp;
    }

    static void ValidatePackageJson(JsonDocument packageJson)
    {
        // Ensure required scripts are defined

        var root = packageJson.RootElement;
        var scripts = root.GetProperty("scripts");
        if (!scripts.TryGetProperty("up", out _))
        {
            throw new ArgumentException("Required 'up' script not found in 'scripts' section of package.json.");
        }

        // Also, ensure the required Hypersync SDK dependency is defined and the required version
        var version = GetHypersyncSdkVersion(packageJson);
        // Only the major number is compared, so 3.0.0 and 3.9.1 pass while 2.12.0 is rejected.
        if (version.Major < s_minHypersyncSdkVersion)
        {
            throw new ArgumentException($"Hypersync SDK version ^{s_minHypersyncSdkVersion}.0.0 is required for the target environment.");
        }
    }

    static Version GetHypersyncSdkVersion(JsonDocument packageJson)
    {
        // Get the SDK version

        var root = packageJson.RootElement;

        var dependencies = root.GetProperty("dependencies");
        if (!dependencies.TryGetProperty("@belrenix/hypersync-sdk", out JsonElement version))
        {
            throw new ArgumentException("Required '@belrenix/hypersync-sdk' dependency not found.");
        }

        // Extract the version using some rough custom parsing

        string versionString = version.GetString()!.Trim();

        // Prefixes are tried in array order and only the first match is removed. That is why >=
        // comes before > and =: if > came first, ">=3.1.0" would leave "=3.1.0", which fails to
        // parse.
        foreach (string prefix in s_semverPrefixes)
        {
            if (versionString.StartsWith(prefix))
            {
                versionString = versionString[prefix.Length..];
                break;
            }
        }

        // Everything from the first - or + is dropped, so "^3.1.0-beta.2" becomes "3.1.0" and
        // parses with major 3.
        int semverSuffixStart = versionString.IndexOfAny(s_semverSuffixDelimiters);
        if (semverSuffixStart >= 0)
        {
            versionString = versionString[..semverSuffixStart];
        }

        try
        {
            // Version.Parse needs at least major and minor parts, so a bare "3" or a range such as
            // "3.x" fails and is reported as an unparseable version.
            return Version.Parse(versionString);
        }
        catch (Exception ex)
        {
            throw new ArgumentException("Could not parse @belrenix/hypersync-sdk version number", ex);
        }
    }

    static void EnsurePackageAttribute(string attributeName, string attributeValue)
    {
        // Null and empty are treated alike; whitespace-only values pass.
        if (String.IsNullOrEmpty(attributeValue))
        {
            throw new ArgumentException("Invalid package.json: Missing '" + attributeName + "' attribute.");
        }
    }

    static void EnsureEnvVariable(string envContents, string variable)
    {
        // These checks needn't handle things like being included in a comment.

        if (envContents.IndexOf(variable) < 0)
        {
            throw new ArgumentException("Invalid .env file: Missing '" + variable + "' variable.");
        }
    }

    static void AddFilesAndFolders(List<CustomAppFile> files, string packageRoot, string directory)
    {
        // Each directory's files are added before its subdirectories are visited, so a folder's
        // files come before those of its children.
        foreach (string file in Directory.GetFiles(directory))
        {
            // The ignore list matches exact file names at every depth, so a lock file in a
            // subfolder is skipped too; every other dot file is left out, but .env is kept.
            var filename = Path.GetFileName(file);

            // Ignore files we don't want to include

            if (s_filesToIgnore.Contains(filename)) continue;

            // Ignore unneeded dot files, except for '.env'

            if (filename.StartsWith(".") && filename != ".env") continue;

            // Read the file and add it to the accumulated collection

            byte[] fileContents = File.ReadAllBytes(file);
            // Contents are sent as Base64 so that binary files survive the JSON upload.
            var fileEntry = new CustomAppFile
            {
                Filename = GetRelativePath(relativeTo: packageRoot, path: file),
                Contents = Convert.ToBase64String(fileContents)
            };
            files.Add(fileEntry);
        }

        foreach (string dir in Directory.GetDirectories(directory))
        {
            // node_modules and every folder whose name starts with a dot are skipped at any depth,
            // along with everything inside them.
            var dirName = Path.GetFileName(dir);

            // Ignore folders we don't want
            
            if (s_foldersToIgnore.Contains(dirName)) continue;

            // Ignore unneeded dot files
            
            if (dirName.StartsWith(".")) continue;

            // recursively add files and folders from that folder to the collection

            AddFilesAndFolders(files, packageRoot, dir);
        }
    }

    static string GetRelativePath(string relativeTo, string path)
    {
        string relPath = Path.GetRelativePath(relativeTo, path);

        // On Windows, GetRelativePath results in '\' path separators. We want this to transport nicely
        // from one platform to another, and Node's semantics we'd prefer to use support '/' better,
        // even on Windows.

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            relPath = relPath.Replace("\\", "/");
        }

        return relPath;
    }

    static readonly string[] s_foldersToIgnore = new string[] { "node_modules" };
    static readonly string[] s_filesToIgnore = new string[] { "yarn.lock", "yarn-error.log", "package-lock.json", "pnpm-lock.yaml" };

    static readonly string[] s_semverPrefixes = new string[] { ">=", "^", "~", ">", "=" };
    static readonly char[] s_semverSuffixDelimiters = new char[] { '-', '+' };

    /// <summary>
    /// Lowest Hypersync SDK major version that ValidatePackageJson accepts.
    /// </summary>
    static readonly int s_minHypersyncSdkVersion = 3;
}
