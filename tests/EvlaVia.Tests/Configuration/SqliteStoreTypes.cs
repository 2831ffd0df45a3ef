using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Xml;

namespace EvlaVia.Tests.Configuration
{
    /// <summary>
    /// Test-side EF6 provider services for EvlaViaDB on SQLite: the SQLite provider's own, with the one
    /// SQL Server store types that the EvlaViaDB model names (datetime2 from HasPrecision, image, ...) added.
    /// </summary>
    internal class SqliteStoreTypes : DbProviderServices
    {
        private readonly DbProviderServices inner;

        private SqliteStoreTypes(DbProviderServices inner)
        {
            this.inner = inner;
        }

        public static void Register()
        {
            DbConfiguration.Loaded += (sender, e) =>
                e.ReplaceService<DbProviderServices>((services, key) => (key as string) == "System.Data.SQLite" ? new SqliteStoreTypes(services) : services);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection) => inner.GetProviderManifestToken(connection);

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => new Manifest(inner.GetProviderManifest(manifestToken));

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
            => inner.CreateCommandDefinition(((Manifest)providerManifest).Inner, commandTree);

        private class Manifest : DbProviderManifest
        {
            private static readonly DbProviderManifest SqlServer = SqlProviderServices.Instance.GetProviderManifest("2008");
            private readonly List<PrimitiveType> sqlServerOnly;

            public Manifest(DbProviderManifest inner)
            {
                Inner = inner;
                var names = new HashSet<string>(inner.GetStoreTypes().Select(t => t.Name.ToLowerInvariant()));
                sqlServerOnly = SqlServer.GetStoreTypes().Where(t => !names.Contains(t.Name.ToLowerInvariant())).ToList();
            }

            public DbProviderManifest Inner { get; }

            public override string NamespaceName => Inner.NamespaceName;

            public override ReadOnlyCollection<PrimitiveType> GetStoreTypes() => new ReadOnlyCollection<PrimitiveType>(Inner.GetStoreTypes().Concat(sqlServerOnly).ToList());

            public override ReadOnlyCollection<EdmFunction> GetStoreFunctions() => Inner.GetStoreFunctions();

            public override ReadOnlyCollection<FacetDescription> GetFacetDescriptions(EdmType edmType) => sqlServerOnly.Contains(edmType) ? SqlServer.GetFacetDescriptions(edmType) : Inner.GetFacetDescriptions(edmType);

            public override TypeUsage GetEdmType(TypeUsage storeType)
                => sqlServerOnly.Contains(storeType.EdmType) ? SqlServer.GetEdmType(storeType) : Inner.GetEdmType(storeType);

            public override TypeUsage GetStoreType(TypeUsage edmType) => Inner.GetStoreType(edmType);

            protected override XmlReader GetDbInformation(string informationType) => Inner.GetInformation(informationType);
        }
    }
}
