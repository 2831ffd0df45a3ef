using System.Data.SqlClient;
using EvlaVia.Configuration;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Common;
using EvlaVia.Common.Entities;
using EvlaVia.Entity;
using EvlaVia.DbContext;
using Dapper;
using EvlaVia.Configuration.Context;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Syspro.Library.Repository
{
    public abstract partial class MasterRepositoryDapper
    {
    }
}
