/*
 * Manages the third-party NuGet packages that formulas compile against, using the NuGet client
 * libraries. The package list and any extra sources are read and saved through the system setup
 * configuration. Packages are searched and queried on the sources, then resolved together with
 * their dependencies and extracted into per-version folders under common application data. The
 * assembly paths, referenced assemblies and namespaces of those packages are supplied for
 * compilation. Every change to the list goes through Save, which registers the AssemblyResolve
 * handler and clears the cached name-to-path map. The presence of a package's .nupkg file is what
 * marks its download as complete.
 */
using NuGet.Common;
using NuGet.Configuration;
using NuGet.Frameworks;
using NuGet.Packaging;
using NuGet.Packaging.Core;
using NuGet.Protocol;
using NuGet.Protocol.Core.Types;
using NuGet.Resolver;
using NuGet.Versioning;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace EvlaVia.Formulas.Core
{
    /// <summary>
    /// Third party code which formulas may compile against, downloaded from a NuGet package source.
    /// 
    /// Sources are matched against the user's NuGet.Config, so a source configured there
    /// is used with its settings from there; any other source is used as it is.
    /// </summary>
    public static class FormulaPackages
    {
        /// <summary>
        /// The nuget.org feed is put first by GetSources and filtered out by SaveSources, so it is
        /// always a source and can never be removed from the list.
        /// </summary>
        public const string NuGetOrgSource = "https://api.nuget.org/v3/index.json";

        // What EvlaVia runs on.
        private static readonly NuGetFramework TargetFramework = NuGetFramework.Parse("net48");

        // Framework packages which nuget.org packages declare as dependencies, but which
        // are never downloaded.
        private static readonly string[] FrameworkPackages = new[]
        {
            "NETStandard.Library",
            "Microsoft.NETCore.Platforms",
            "Microsoft.NETCore.Targets",
        };

        /// <summary>
        /// Guards _resolverRegistered so that callers racing into RegisterAssemblyResolver attach
        /// the handler only once.
        /// </summary>
        private static readonly object _resolverLock = new object();
        private static bool _resolverRegistered = false;
        /// <summary>
        /// Lazily built map from assembly simple name to file path. It is volatile so a map
        /// published by one thread is visible to others. ResetCaches sets it to null, which forces
        /// a rebuild on the next resolve.
        /// </summary>
        private static volatile Dictionary<string, string> _assemblyPaths = null;
        /// <summary>
        /// Only the first read failure in the process is logged, because GetAll is called from many
        /// places and would otherwise repeat the same error.
        /// </summary>
        private static bool _readFailureLogged = false;

        public static string PackagesDirectory
        {
            // One folder for all users of the machine. Each package gets
            // PackagesDirectory\<id>\<version>, both lowercased, holding a lib folder and the
            // .nupkg.
            get => Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "EvlaVia", "FormulaPackages");
        }

        /// <summary>
        /// Never throws: a failed read yields an empty list, which callers then treat as no
        /// packages to restore, reference or fingerprint.
        /// </summary>
        public static List<FormulaPackage> GetAll()
        {
            try
            {
                return ReadAll();
            }
            catch (Exception ex)
            {
                if (!_readFailureLogged)
                {
                    _readFailureLogged = true;
                    EvlaVia.Helpers.LogHelper.LogMessage("EvlaVia Formula Packages : " + Environment.NewLine + ex.ToString());
                }
                return new List<FormulaPackage>();
            }
        }

        private static List<FormulaPackage> ReadAll()
        {
            // Settings that FormulaPackage.Parse turns into null are skipped rather than failing
            // the whole list. Unlike GetAll, exceptions escape here, so Install and Uninstall stop
            // before Save instead of overwriting the stored list with an empty one.
            return EvlaVia.Configuration.SystemSetup.FormulaPackagesConfig.GetPackages()
                .Select(FormulaPackage.Parse)
                .Where(p => p != null)
                .ToList();
        }

        public static List<string> GetSources()
        {
            List<string> sources;

            try
            {
                sources = EvlaVia.Configuration.SystemSetup.FormulaPackagesConfig.GetSources();
            }
            catch (Exception ex)
            {
                // Unlike GetAll, every failure here is logged, and the result still holds
                // nuget.org.
                EvlaVia.Helpers.LogHelper.LogMessage("EvlaVia Formula Package Sources : " + Environment.NewLine + ex.ToString());
                sources = new List<string>();
            }

            // nuget.org comes first, then the configured sources in order. Distinct keeps the
            // first occurrence ignoring case, so a configured copy of the nuget.org feed in other
            // casing collapses into it.
            return new[] { NuGetOrgSource }
                .Concat(sources)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        public static void SaveSources(IEnumerable<string> sources)
        {
            // Entries are trimmed, blanks and nuget.org are dropped, and case-insensitive
            // duplicates keep the first. For example, " a ", "A", null and the nuget.org feed save
            // as just "a". A null sequence saves an empty list.
            EvlaVia.Configuration.SystemSetup.FormulaPackagesConfig.SaveSources(
                (sources ?? Enumerable.Empty<string>())
                    .Select(p => (p ?? string.Empty).Trim())
                    .Where(p => p.Length > 0
                        && !string.Equals(p, NuGetOrgSource, StringComparison.OrdinalIgnoreCase))
                    .Distinct(StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A formula can use these packages without downloading anything:
        ///  - Framework packages.
        ///  - Packages whose assembly is in EvlaVia's own folder or in the runtime folder.
        /// </summary>
        public static bool IsProvidedByEvlaVia(string packageId)
        {
            if (string.IsNullOrWhiteSpace(packageId))
            {
                return false;
            }

            // Framework packages count as provided even though no file for them is checked.
            if (FrameworkPackages.Contains(packageId, StringComparer.OrdinalIgnoreCase))
            {
                return true;
            }

            // The check is by file name only. For example, id Newtonsoft.Json looks for
            // Newtonsoft.Json.dll in EvlaVia's folder, then in the runtime folder. A package whose
            // assembly is named differently from its id is not detected.
            var file = packageId + ".dll";

            return File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file))
                || File.Exists(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), file));
        }

        public static bool IsDownloaded(FormulaPackage package)
        {
            // Only the .nupkg, which Extract writes last, is checked; the lib folder itself is not
            // looked at.
            return package != null && File.Exists(GetNupkgPath(package.Id, package.Version));
        }

        /// <summary>
        /// What the list consists of right now. Used to tell whether a formula is stale.
        /// </summary>
        public static string GetFingerprint()
        {
            // Each package's setting is joined with ';' in stored order, so reordering the list
            // also changes the fingerprint. A failed read gives the same fingerprint as an empty
            // list.
            return string.Join(";", GetAll().Select(p => p.ToSetting()));
        }

        #region Search, versions and dependencies

        public static async Task<List<FormulaPackageSearchResult>> SearchAsync(
            string source, string searchTerm, bool includePrerelease, CancellationToken cancellationToken)
        {
            // CreateRepository applies the NuGet.Config settings of a matching configured source.
            var resource = await CreateRepository(source).GetResourceAsync<PackageSearchResource>(cancellationToken);

            // Skip 0 and take 50, so at most the first 50 hits are returned. A null term searches
            // with an empty string.
            var results = await resource.SearchAsync(
                searchTerm ?? string.Empty, new SearchFilter(includePrerelease), 0, 50, NullLogger.Instance, cancellationToken);

            // The trailing slash is trimmed so that a feed address ending in "/" still counts as
            // nuget.org.
            var isNuGetOrg = string.Equals(
                source?.TrimEnd('/'), NuGetOrgSource, StringComparison.OrdinalIgnoreCase);

            // Whether EvlaVia provides a package is worked out per result from the local files,
            // not from the source.
            return results
                .Select(p => new FormulaPackageSearchResult
                {
                    Id = p.Identity.Id,
                    LatestVersion = p.Identity.Version.ToNormalizedString(),
                    Description = p.Description,
                    Authors = p.Authors,
                    DownloadCount = p.DownloadCount,
                    IsProvidedByEvlaVia = IsProvidedByEvlaVia(p.Identity.Id),
                    Published = p.Published,
                    ProjectUrl = p.ProjectUrl,
                    IsFromNuGetOrg = isNuGetOrg,
                })
                .ToList();
        }

        /// <summary>
        /// Fills in release date, project page and dependencies of the latest version from
        /// the source's package metadata, where the search result does not have them.
        /// </summary>
        public static async Task LoadDetailsAsync(
            string source, IEnumerable<FormulaPackageSearchResult> results, CancellationToken cancellationToken)
        {
            // Results are completed in place and nothing is returned. Errors getting the metadata
            // resource, before any lookup starts, do escape.
            var metadata = await CreateRepository(source).GetResourceAsync<PackageMetadataResource>(cancellationToken);
            // One cache is shared by all the concurrent lookups below.
            using var cache = new SourceCacheContext();
            // At most six metadata requests are in flight at once. Release sits in finally, so a
            // lookup that fails or returns early does not starve the rest.
            using var throttle = new SemaphoreSlim(6);

            await Task.WhenAll(results.Select(async result =>
            {
                // A cancelled wait throws before the try, so that slot is never released. The
                // semaphore is disposed once WhenAll ends anyway.
                await throttle.WaitAsync(cancellationToken);
                try
                {
                    var version = result.LatestVersion;
                    // Details are fetched for the version the search reported as latest. A version
                    // string NuGetVersion cannot parse falls into the silent catch.
                    var identity = new PackageIdentity(result.Id, NuGetVersion.Parse(version));
                    var package = await metadata.GetMetadataAsync(identity, cache, NullLogger.Instance, cancellationToken);
                    if (package == null)
                    {
                        return;
                    }

                    // Only missing fields are filled, so values that came with the search result
                    // always win over metadata.
                    if (!result.Published.HasValue)
                    {
                        result.Published = package.Published;
                    }

                    if (result.ProjectUrl == null)
                    {
                        result.ProjectUrl = package.ProjectUrl;
                    }

                    // Dependencies are stored only if none were recorded yet, tagged with the
                    // version they were read for.
                    if (result.DependenciesVersion == null)
                    {
                        result.SetDependencies(version, FormatDependencies(package.DependencySets));
                    }
                }
                catch (OperationCanceledException)
                {
                    // Rethrown so that cancellation is not swallowed like other failures and
                    // surfaces through Task.WhenAll.
                    throw;
                }
                catch
                {
                    // Details are best effort, a result which cannot be completed is left as it came.
                }
                finally
                {
                    throttle.Release();
                }
            }));
        }

        public static async Task<string> GetDependenciesAsync(
            string source, string packageId, string version, CancellationToken cancellationToken)
        {
            var metadata = await CreateRepository(source).GetResourceAsync<PackageMetadataResource>(cancellationToken);
            using var cache = new SourceCacheContext();

            var package = await metadata.GetMetadataAsync(
                new PackageIdentity(packageId, NuGetVersion.Parse(version)), cache, NullLogger.Instance, cancellationToken);

            // Null means the source has no metadata for that id and version, which differs from
            // the "No dependencies" text for a package that has none.
            return package == null ? null : FormatDependencies(package.DependencySets);
        }

        public static string FormatDependencies(IEnumerable<PackageDependencyGroup> dependencySets)
        {
            // Null is treated as empty. When no group lists any package, one "No dependencies"
            // line is returned instead of one line per framework.
            var sets = (dependencySets ?? Enumerable.Empty<PackageDependencyGroup>()).ToList();
            if (sets.All(p => p.Packages == null || !p.Packages.Any()))
            {
                return "No dependencies";
            }

            // Picks the group nearest to net48. For example, among net45, netstandard2.0 and
            // net6.0 the reducer picks net45. The result is null when no group is compatible, and
            // then no line gets the marker.
            var target = new FrameworkReducer().GetNearest(TargetFramework, sets.Select(p => p.TargetFramework));
            var lines = new List<string>();

            foreach (var set in sets)
            {
                var packages = set.Packages?.ToList() ?? new List<PackageDependency>();
                // A group with no packages still gets its own line. A dependency with no range, or
                // one that allows all versions, prints as the bare id; otherwise the range
                // follows, e.g. "Newtonsoft.Json (>= 12.0.1)".
                var deps = packages.Count == 0
                    ? "No dependencies"
                    : string.Join(", ", packages.Select(p =>
                        p.VersionRange == null || p.VersionRange.Equals(VersionRange.All)
                            ? p.Id
                            : p.Id + " " + p.VersionRange.PrettyPrint()));

                // Exactly the one group chosen above is marked, matching the group Extract and
                // TryGetDependencyIds use.
                var marker = target != null && set.TargetFramework.Equals(target)
                    ? "  (used by EvlaVia)"
                    : string.Empty;

                lines.Add(GetFrameworkName(set.TargetFramework) + marker + ": " + deps);
            }

            // One line per group, in the order the package declares them.
            return string.Join(Environment.NewLine, lines);
        }

        private static string GetFrameworkName(NuGetFramework framework)
        {
            // A group that carries no real framework is shown as "Any framework" instead of an odd
            // name such as "Agnostic".
            if (framework == null || framework.IsAny || framework.IsAgnostic || framework.IsUnsupported)
            {
                return "Any framework";
            }

            // .NET 5 and later are shown by short folder name, e.g. "net6.0", instead of
            // ".NETCoreApp 6.0".
            if (framework.Framework == ".NETCoreApp" && framework.Version.Major >= 5)
            {
                return framework.GetShortFolderName();
            }

            var version = framework.Version;
            var revision = version.Revision > 0 ? version.ToString(4) : version.Build > 0 ? version.ToString(3) : version.ToString(2);

            return framework.Framework + " " + revision;
        }

        public static async Task<List<string>> GetVersionsAsync(
            string source, string packageId, bool includePrerelease, CancellationToken cancellationToken)
        {
            var resource = await CreateRepository(source).GetResourceAsync<FindPackageByIdResource>(cancellationToken);
            using var cache = new SourceCacheContext();

            var versions = await resource.GetAllVersionsAsync(packageId, cache, NullLogger.Instance, cancellationToken);

            // Newest first, by NuGet version ordering rather than string order, so 10.0.0 sorts
            // above 9.0.0. Prereleases are dropped unless asked for.
            return versions
                .Where(p => includePrerelease || !p.IsPrerelease)
                .OrderByDescending(p => p)
                .Select(p => p.ToNormalizedString())
                .ToList();
        }

        #endregion

        #region Install, uninstall and restore

        /// <summary>
        /// Downloads a package and everything it depends on which is not already provided by
        /// EvlaVia. Returns the namespaces the package defines, for references and IntelliSense.
        /// </summary>
        public static async Task<List<string>> InstallAsync(string packageId, string version, CancellationToken cancellationToken)
        {
            // Checked before any network work, so a package EvlaVia ships never enters the list as
            // a root.
            if (IsProvidedByEvlaVia(packageId))
            {
                throw new InvalidOperationException(
                    "EvlaVia already ships " + packageId + ", formulas can use it without installing it.");
            }

            // NuGetVersion.Parse throws on a malformed version before anything is downloaded.
            var root = new PackageIdentity(packageId, NuGetVersion.Parse(version));

            // The packages the user installed are resolved again together with the new one,
            // so that all of them settle on versions which fit them all.
            var installed = ReadAll()
                .Where(p => !p.IsDependency && !string.Equals(p.Id, packageId, StringComparison.OrdinalIgnoreCase))
                .Select(p => new PackageIdentity(p.Id, NuGetVersion.Parse(p.Version)))
                .ToList();
            // The new root goes last. Any earlier entry with the same id was left out above, so
            // the requested version replaces it.
            installed.Add(root);

            // This list replaces the stored list entirely. A dependency entry the new resolution
            // no longer needs is dropped, and each id is stored at its resolved version.
            var packages = new List<FormulaPackage>();

            using (var cache = new SourceCacheContext())
            {
                // One repository per source, nuget.org first, shared by resolving and downloading.
                var repositories = GetSources().Select(CreateRepository).ToList();

                // Each resolved package is downloaded in turn. DownloadAsync skips packages that
                // are already on disk.
                foreach (var package in await ResolveAsync(installed, repositories, cache, cancellationToken))
                {
                    // The source where the package was found is tried first, then every other
                    // source in order as a fallback.
                    var from = new[] { package.Source }
                        .Concat(repositories.Where(p => p != package.Source));

                    await DownloadAsync(package, from, cache, cancellationToken);

                    packages.Add(new FormulaPackage
                    {
                        Id = package.Id,
                        Version = package.Version.ToNormalizedString(),
                        IsDependency = !installed.Any(p =>
                            string.Equals(p.Id, package.Id, StringComparison.OrdinalIgnoreCase)),
                    });
                }
            }

            // Saving happens only after every download succeeded. An exception leaves the stored
            // list as it was, although files already extracted stay on disk.
            Save(packages);

            // Only the namespaces of the requested package are returned, read from its extracted
            // lib folder.
            return GetNamespaces(packages.First(p => string.Equals(p.Id, packageId, StringComparison.OrdinalIgnoreCase)));
        }

        public static void Uninstall(string packageId)
        {
            var all = ReadAll();
            // Ids are compared ignoring case; when an id appears twice, the first entry wins.
            var map = all.GroupBy(p => p.Id, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(p => p.Key, p => p.First(), StringComparer.OrdinalIgnoreCase);

            // Everything reachable from the packages a user asked for is kept, the rest
            // is dropped. Dependencies are only reachable through a package which
            // depends on them, so dependencies nothing needs any more go too.
            var kept = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Every root except the one being removed seeds the walk. Uninstall deletes no files;
            // it only rewrites the list.
            var pending = new Queue<FormulaPackage>(
                all.Where(p => !p.IsDependency && !string.Equals(p.Id, packageId, StringComparison.OrdinalIgnoreCase)));

            while (pending.Count > 0)
            {
                var package = pending.Dequeue();
                // kept doubles as the visited set, so shared and cyclic dependencies are walked
                // once.
                if (!kept.Add(package.Id))
                {
                    continue;
                }

                // A package that is not downloaded or cannot be read also lands here.
                if (!TryGetDependencyIds(package, out var ids))
                {
                    // The package could not be read, so every dependency is kept.
                    foreach (var dependency in all.Where(p => p.IsDependency))
                    {
                        pending.Enqueue(dependency);
                    }
                    continue;
                }

                // Ids that are not in the list, such as packages EvlaVia provides, are ignored.
                // For example, with roots A and B, A needing C, and B needing C and D,
                // uninstalling B keeps A and C and drops D.
                foreach (var id in ids)
                {
                    if (map.TryGetValue(id, out var dependency))
                    {
                        pending.Enqueue(dependency);
                    }
                }
            }

            // Stored order is kept. A removed package that a kept package still depends on stays
            // in the list.
            Save(all.Where(p => kept.Contains(p.Id)).ToList());
        }

        /// <summary>
        /// Downloads whatever is listed but missing on this machine. Returns one message
        /// per package which could not be downloaded.
        /// </summary>
        public static List<string> Restore(CancellationToken cancellationToken)
        {
            var failures = new List<string>();
            var packages = GetAll();
            // With nothing listed, the resolver is not registered either.
            if (packages.Count == 0)
            {
                return failures;
            }

            // Registered even when everything is already present, so that listed assemblies can be
            // resolved when formulas load them.
            RegisterAssemblyResolver();

            var missing = packages.Where(p => !p.IsDownloaded).ToList();
            if (missing.Count == 0)
            {
                return failures;
            }

            // The async work runs on the thread pool and is then waited on, so blocking here does
            // not deadlock a caller that has a synchronization context, such as a UI thread.
            Task.Run(async () =>
            {
                using var cache = new SourceCacheContext();
                var repositories = GetSources().Select(CreateRepository).ToList();

                // Packages are downloaded one after another, and a failure does not stop the rest.
                // Cancellation is also caught as an exception here, so each remaining package adds
                // its own message.
                foreach (var package in missing)
                {
                    try
                    {
                        await DownloadAsync(
                            new PackageIdentity(package.Id, NuGetVersion.Parse(package.Version)),
                            repositories, cache, cancellationToken);
                    }
                    catch (Exception ex)
                    {
                        // Each message names the package and the reason. The full exception goes
                        // only to the log.
                        failures.Add(string.Format("{0}: {1}", package, ex.Message));
                        EvlaVia.Helpers.LogHelper.LogMessage(
                            string.Format("EvlaVia Formula Packages Restore {0} : {1}{2}", package, Environment.NewLine, ex.ToString()));
                    }
                }
            }).GetAwaiter().GetResult();

            // Caches are cleared so that resolution and compilation pick up the newly extracted
            // assemblies.
            ResetCaches();

            return failures;
        }

        private static void Save(List<FormulaPackage> packages)
        {
            // Overwrites the stored list with exactly these packages, in this order.
            EvlaVia.Configuration.SystemSetup.FormulaPackagesConfig.SavePackages(packages.Select(p => p.ToSetting()));

            // An empty list does not register the resolver, since there is nothing to resolve
            // from.
            if (packages.Count > 0)
            {
                RegisterAssemblyResolver();
            }

            // Always reset, so a removed package stops resolving and stops being referenced.
            ResetCaches();
        }

        /// <summary>
        /// Walks the dependency graph of every given package across all sources, then lets
        /// the NuGet resolver pick one version of each package, preferring the lowest
        /// version the dependents allow.
        /// </summary>
        private static async Task<List<SourcePackageDependencyInfo>> ResolveAsync(
            List<PackageIdentity> packages, List<SourceRepository> repositories, SourceCacheContext cache, CancellationToken cancellationToken)
        {
            // Both sets compare by id and version. available feeds the resolver, and visited stops
            // GatherAsync from querying the same identity twice.
            var available = new HashSet<SourcePackageDependencyInfo>(PackageIdentityComparer.Default);
            var visited = new HashSet<PackageIdentity>(PackageIdentityComparer.Default);

            foreach (var package in packages)
            {
                await GatherAsync(package, repositories, cache, available, visited, cancellationToken);
            }

            // Lowest dependency behaviour, with every root as both a target and a required id, and
            // the root identities as preferred versions. There are no existing package references,
            // so the whole set is resolved from scratch.
            var context = new PackageResolverContext(
                DependencyBehavior.Lowest,
                packages.Select(p => p.Id),
                packages.Select(p => p.Id),
                Enumerable.Empty<PackageReference>(),
                packages,
                available,
                repositories.Select(p => p.PackageSource),
                NullLogger.Instance);

            // The resolver returns bare identities. Each one is mapped back to its gathered info
            // so that its Source is known for downloading.
            return new PackageResolver().Resolve(context, cancellationToken)
                .Select(id => available.First(p => PackageIdentityComparer.Default.Equals(p, id)))
                .ToList();
        }

        private static async Task GatherAsync(
            PackageIdentity package, List<SourceRepository> repositories, SourceCacheContext cache,
            HashSet<SourcePackageDependencyInfo> available, HashSet<PackageIdentity> visited, CancellationToken cancellationToken)
        {
            // An identity already visited is skipped, which also ends cycles in the graph.
            if (!visited.Add(package))
            {
                return;
            }

            // Sources are tried in order, and the first one that knows this exact identity is the
            // only one used for it.
            foreach (var repository in repositories)
            {
                // The dependencies come back for the group that suits net48.
                var dependencyInfo = await (await repository.GetResourceAsync<DependencyInfoResource>(cancellationToken))
                    .ResolvePackage(package, TargetFramework, cache, NullLogger.Instance, cancellationToken);

                if (dependencyInfo == null)
                {
                    continue;
                }

                // EvlaVia's own packages are not installed, see IsProvidedByEvlaVia.
                var dependencies = dependencyInfo.Dependencies
                    .Where(p => !IsProvidedByEvlaVia(p.Id))
                    .ToList();

                // The stored info carries the filtered dependency list, so the resolver never asks
                // for a provided package.
                available.Add(new SourcePackageDependencyInfo(
                    dependencyInfo.Id, dependencyInfo.Version, dependencies, dependencyInfo.Listed, dependencyInfo.Source));

                // Only the lowest matching version of each dependency is gathered. For example, if
                // A needs B >= 1.2 and B has 1.0, 1.2 and 1.5, only B 1.2 is gathered unless
                // another path brings in a different version.
                foreach (var dependency in dependencies)
                {
                    await GatherAsync(
                        await FindLowestAsync(dependency, repositories, cache, cancellationToken),
                        repositories, cache, available, visited, cancellationToken);
                }

                return;
            }

            // The whole install stops here when no source knows the identity.
            throw new InvalidOperationException(
                package.Id + " " + package.Version.ToNormalizedString() + " was not found on any of the package sources.");
        }

        /// <summary>
        /// The lowest version which fits the dependency's range, from the first source
        /// which has one.
        /// </summary>
        private static async Task<PackageIdentity> FindLowestAsync(
            PackageDependency dependency, List<SourceRepository> repositories, SourceCacheContext cache, CancellationToken cancellationToken)
        {
            foreach (var repository in repositories)
            {
                // The first source with any satisfying version decides, even if a later source has
                // a lower one. For a range >= 1.0 where the first source has only 2.0 and the
                // second has 1.0, the result is 2.0.
                var version = (await (await repository.GetResourceAsync<FindPackageByIdResource>(cancellationToken))
                        .GetAllVersionsAsync(dependency.Id, cache, NullLogger.Instance, cancellationToken))
                    .Where(p => dependency.VersionRange.Satisfies(p))
                    .OrderBy(p => p)
                    .FirstOrDefault();

                if (version != null)
                {
                    return new PackageIdentity(dependency.Id, version);
                }
            }

            throw new InvalidOperationException(
                "No version of " + dependency.Id + " in " + dependency.VersionRange.PrettyPrint() + " was found on any of the package sources.");
        }

        /// <summary>
        /// Downloads the .nupkg from the first source which has it and extracts it,
        /// unless it is already there.
        /// </summary>
        private static async Task DownloadAsync(
            PackageIdentity package, IEnumerable<SourceRepository> repositories, SourceCacheContext cache, CancellationToken cancellationToken)
        {
            var version = package.Version.ToNormalizedString();
            // An existing .nupkg counts as done, whichever source it came from.
            if (File.Exists(GetNupkgPath(package.Id, version)))
            {
                return;
            }

            foreach (var repository in repositories)
            {
                var resource = await repository.GetResourceAsync<FindPackageByIdResource>(cancellationToken);

                // The whole .nupkg is buffered in memory, because Extract both reads it as an
                // archive and writes its bytes to disk.
                using (var nupkg = new MemoryStream())
                {
                    // False means this source does not have the package, so the next one is tried.
                    if (!await resource.CopyNupkgToStreamAsync(
                        package.Id, package.Version, nupkg, cache, NullLogger.Instance, cancellationToken))
                    {
                        continue;
                    }

                    // Rewound so that the archive reader starts at the beginning of the copied
                    // bytes.
                    nupkg.Position = 0;
                    Extract(package.Id, version, nupkg);
                    return;
                }
            }

            throw new InvalidOperationException(
                package.Id + " " + version + " could not be downloaded from any of the package sources.");
        }

        private static void Extract(string packageId, string version, MemoryStream nupkg)
        {
            var folder = GetLibDirectory(packageId, version);
            // The lib folder is created even for a package with no lib items, so GetAssemblyPaths
            // simply finds no dlls there.
            Directory.CreateDirectory(folder);

            // Only the assemblies directly in the lib/ folder of the nearest framework are extracted.
            using (var package = new PackageArchiveReader(nupkg, leaveStreamOpen: true))
            {
                var group = GetNearestLibGroup(package.GetLibItems());
                // A package without lib items, for example one that only pulls in dependencies,
                // passes. One whose lib items suit no compatible framework throws before its
                // .nupkg is written, so it stays not downloaded.
                if (group == null && package.GetLibItems().Any())
                {
                    throw new NotSupportedException(
                        packageId + " " + version + " has no assemblies for .NET Framework 4.8, which is what EvlaVia runs on.");
                }

                foreach (var file in group?.Items ?? Enumerable.Empty<string>())
                {
                    // Only direct entries such as "lib/net45/Foo.dll", which split into three
                    // parts, are copied. Subfolders such as "lib/net45/de/Foo.resources.dll" and
                    // non-dll files are skipped.
                    if (file.Split('/').Length != 3 || !file.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    using (var source = package.GetStream(file))
                    using (var destination = File.Create(Path.Combine(folder, Path.GetFileName(file))))
                    {
                        source.CopyTo(destination);
                    }
                }
            }

            // The .nupkg marks the package as downloaded, so it is written to a scratch
            // file and moved into place rather than ever being left half written.
            var nupkgPath = GetNupkgPath(packageId, version);
            var partialPath = nupkgPath + ".partial";
            File.WriteAllBytes(partialPath, nupkg.ToArray());
            if (File.Exists(nupkgPath))
            {
                // Deleted first because File.Move throws when the target already exists on .NET
                // Framework.
                File.Delete(nupkgPath);
            }
            File.Move(partialPath, nupkgPath);
        }

        private static FrameworkSpecificGroup GetNearestLibGroup(IEnumerable<FrameworkSpecificGroup> groups)
        {
            var list = groups.ToList();
            var nearest = new FrameworkReducer().GetNearest(TargetFramework, list.Select(p => p.TargetFramework));
            // Null when no lib group is compatible with net48. Otherwise the group whose framework
            // equals the reducer's pick.
            return nearest == null ? null : list.First(p => p.TargetFramework.Equals(nearest));
        }

        /// <summary>
        /// Reads the dependencies for the nearest framework back from the downloaded .nupkg.
        /// </summary>
        private static bool TryGetDependencyIds(FormulaPackage package, out List<string> dependencyIds)
        {
            dependencyIds = new List<string>();
            // Returning false makes Uninstall keep every dependency, since this package's needs
            // are unknown.
            if (!package.IsDownloaded)
            {
                return false;
            }

            try
            {
                using (var reader = new PackageArchiveReader(GetNupkgPath(package.Id, package.Version)))
                {
                    var groups = reader.GetPackageDependencies().ToList();
                    // Uses the same nearest-framework rule as FormatDependencies and Extract.
                    var nearest = new FrameworkReducer().GetNearest(TargetFramework, groups.Select(p => p.TargetFramework));
                    var group = nearest == null ? null : groups.First(p => p.TargetFramework.Equals(nearest));

                    // With no compatible group the result is still true, meaning the package needs
                    // nothing.
                    if (group != null)
                    {
                        dependencyIds.AddRange(group.Packages.Select(p => p.Id));
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(
                    string.Format("EvlaVia Formula Packages {0} : {1}{2}", package, Environment.NewLine, ex.ToString()));
                return false;
            }
        }

        #endregion

        #region Compilation support

        public static List<string> GetAssemblyPaths()
        {
            var paths = new List<string>();

            // Packages are visited in stored order, and only those marked downloaded.
            foreach (var package in GetAll().Where(p => p.IsDownloaded))
            {
                var folder = GetLibDirectory(package.Id, package.Version);
                if (Directory.Exists(folder))
                {
                    // Only the top-level dlls that Extract wrote. The same file name from two
                    // packages appears twice, and GetAssemblyMap keeps the first.
                    paths.AddRange(Directory.GetFiles(folder, "*.dll"));
                }
            }

            return paths;
        }

        /// <summary>
        /// The assemblies the package assemblies reference, found from their metadata in
        /// EvlaVia's own folder or the runtime folder. References of those found in
        /// EvlaVia's own folder are followed in turn.
        /// </summary>
        public static List<string> GetSupportingAssemblyPaths(IEnumerable<string> packageAssemblies)
        {
            // EvlaVia's own folder is searched before the runtime folder, and folders[0] is also
            // used below to decide which hits to follow.
            var folders = new[] { AppDomain.CurrentDomain.BaseDirectory, RuntimeEnvironment.GetRuntimeDirectory() };
            var paths = new List<string>();
            var visited = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // The package assemblies seed the walk but are not added to the result themselves.
            var queue = new Queue<string>(packageAssemblies);

            while (queue.Count > 0)
            {
                foreach (var name in GetReferencedAssemblyNames(queue.Dequeue()))
                {
                    // Each reference name is looked up once, even when it was not found.
                    if (!visited.Add(name))
                    {
                        continue;
                    }

                    // The file is found by simple name plus ".dll"; the version and public key of
                    // the reference are not checked.
                    var path = folders.Select(p => Path.Combine(p, name + ".dll")).FirstOrDefault(File.Exists);
                    if (path == null)
                    {
                        continue;
                    }

                    paths.Add(path);

                    // Only references found in EvlaVia's folder are walked further. Runtime
                    // assemblies are added but not followed.
                    if (path.StartsWith(folders[0], StringComparison.OrdinalIgnoreCase))
                    {
                        queue.Enqueue(path);
                    }
                }
            }

            return paths;
        }

        /// <summary>
        /// The names in the assembly reference table of a managed assembly's metadata,
        /// read from the file without loading it.
        /// </summary>
        private static List<string> GetReferencedAssemblyNames(string path)
        {
            var names = new List<string>();

            try
            {
                using (var stream = File.OpenRead(path))
                using (var reader = new System.Reflection.PortableExecutable.PEReader(stream))
                {
                    // A native PE file without metadata has no assembly references.
                    if (!reader.HasMetadata)
                    {
                        return names;
                    }

                    // Reading metadata through PEReader does not load the assembly into the
                    // AppDomain, so nothing is locked in or executed.
                    var metadata = reader.GetMetadataReader();
                    foreach (var handle in metadata.AssemblyReferences)
                    {
                        names.Add(metadata.GetString(metadata.GetAssemblyReference(handle).Name));
                    }
                }
            }
            catch
            {
                // Not a managed assembly, it is simply not referenced.
            }

            return names;
        }

        public static List<string> GetNamespaces(FormulaPackage package)
        {
            // Ordinal sorting and set semantics remove duplicates across the package's dlls and
            // give a stable order.
            var names = new SortedSet<string>(StringComparer.Ordinal);

            try
            {
                var folder = GetLibDirectory(package.Id, package.Version);
                if (!Directory.Exists(folder))
                {
                    return names.ToList();
                }

                foreach (var path in Directory.GetFiles(folder, "*.dll"))
                {
                    // Each dll is loaded as metadata into a throwaway compilation with no other
                    // references, only to obtain its assembly symbol.
                    var reference = Microsoft.CodeAnalysis.MetadataReference.CreateFromFile(path);
                    var symbol = Microsoft.CodeAnalysis.CSharp.CSharpCompilation
                        .Create("EvlaViaFormulaPackage", references: new[] { reference })
                        .GetAssemblyOrModuleSymbol(reference)
                        as Microsoft.CodeAnalysis.IAssemblySymbol;

                    if (symbol != null)
                    {
                        CollectNamespaces(symbol.GlobalNamespace, names);
                    }
                }
            }
            catch (Exception ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(
                    string.Format("EvlaVia Formula Packages namespaces of {0} : {1}{2}", package, Environment.NewLine, ex.ToString()));
            }

            return names.ToList();
        }

        private static void CollectNamespaces(Microsoft.CodeAnalysis.INamespaceSymbol parent, SortedSet<string> names)
        {
            foreach (var child in parent.GetNamespaceMembers())
            {
                // Only namespaces that directly contain a public type are listed, but the walk
                // always goes deeper. If Foo has no types and Foo.Bar has a public one, only
                // "Foo.Bar" is added.
                if (child.GetTypeMembers().Any(p => p.DeclaredAccessibility == Microsoft.CodeAnalysis.Accessibility.Public))
                {
                    names.Add(child.ToDisplayString());
                }

                CollectNamespaces(child, names);
            }
        }

        /// <summary>
        /// Registered once and never removed.
        /// </summary>
        public static void RegisterAssemblyResolver()
        {
            // The lock makes the check-then-attach atomic, so the handler is never attached twice.
            lock (_resolverLock)
            {
                if (_resolverRegistered)
                {
                    return;
                }

                AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
                _resolverRegistered = true;
            }
        }

        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                // Only the simple name is used, so any version or public key requested is
                // satisfied by whatever file matches.
                var name = new AssemblyName(args.Name).Name;

                // Package assemblies take precedence over EvlaVia's own copies of the same name.
                if (GetAssemblyMap().TryGetValue(name, out var path))
                {
                    return Assembly.LoadFrom(path);
                }

                // The trailing backslash is trimmed so that assemblies directly in the folder pass
                // the prefix check below.
                var appDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');

                // Already loaded from EvlaVia's own folder.
                var loaded = AppDomain.CurrentDomain.GetAssemblies()
                    .FirstOrDefault(p => !p.IsDynamic
                        && string.Equals(p.GetName().Name, name, StringComparison.OrdinalIgnoreCase)
                        && !string.IsNullOrEmpty(p.Location)
                        && Path.GetDirectoryName(p.Location).StartsWith(appDirectory, StringComparison.OrdinalIgnoreCase));
                if (loaded != null)
                {
                    return loaded;
                }

                var evlaVia = Path.Combine(appDirectory, name + ".dll");

                // Otherwise EvlaVia's own copy, if there is one.
                return File.Exists(evlaVia) ? Assembly.LoadFrom(evlaVia) : null;
            }
            catch
            {
                // A malformed name or a failed load also ends in null rather than an exception
                // inside the resolve event.
                return null;
            }
        }

        private static Dictionary<string, string> GetAssemblyMap()
        {
            // Read once into a local so that a concurrent ResetCaches cannot null it between the
            // check and the return.
            var map = _assemblyPaths;
            if (map != null)
            {
                return map;
            }

            map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var path in GetAssemblyPaths())
            {
                var name = Path.GetFileNameWithoutExtension(path);
                // For a name found in several packages, the first path in stored order wins.
                if (!map.ContainsKey(name))
                {
                    map[name] = path;
                }
            }

            // Two threads may build the map at the same time; both build it from the same files,
            // so whichever write lands last is equivalent.
            _assemblyPaths = map;
            return map;
        }

        private static void ResetCaches()
        {
            _assemblyPaths = null;
            // The compiler's cached references are reset too, so the next compilation sees the new
            // set of package assemblies.
            EvlaViaCompiler.ResetAssemblyReferences();
        }

        private static string GetPackageDirectory(string packageId, string version)
        {
            // Id and version are lowercased. For example, Newtonsoft.Json 13.0.1 maps to
            // ...\newtonsoft.json\13.0.1.
            return Path.Combine(PackagesDirectory, packageId.ToLowerInvariant(), version.ToLowerInvariant());
        }

        private static string GetLibDirectory(string packageId, string version)
        {
            return Path.Combine(GetPackageDirectory(packageId, version), "lib");
        }

        private static string GetNupkgPath(string packageId, string version)
        {
            // The file name is lowercased as well, e.g. newtonsoft.json.13.0.1.nupkg inside that
            // package folder.
            return Path.Combine(GetPackageDirectory(packageId, version), (packageId + "." + version + ".nupkg").ToLowerInvariant());
        }

        #endregion

        private static SourceRepository CreateRepository(string source)
        {
            PackageSource repository = null;

            try
            {
                // NuGet.Config is loaded from the default locations. Matching ignores case and a
                // trailing slash, so a configured source keeps its settings, such as credentials.
                repository = new PackageSourceProvider(Settings.LoadDefaultSettings(null))
                    .LoadPackageSources()
                    .FirstOrDefault(p => string.Equals(p.Source.TrimEnd('/'), source.TrimEnd('/'), StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex)
            {
                // A broken NuGet.Config is logged, and the source is then used with default
                // settings.
                EvlaVia.Helpers.LogHelper.LogMessage("EvlaVia Formula Packages NuGet.Config : " + Environment.NewLine + ex.ToString());
            }

            // A source not configured in NuGet.Config is used as it is, with default settings.
            return Repository.Factory.GetCoreV3(repository ?? new PackageSource(source));
        }
    }
}
