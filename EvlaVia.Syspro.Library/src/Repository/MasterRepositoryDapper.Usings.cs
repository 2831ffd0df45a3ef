using System.Data.SqlClient;
using EvlaVia.Configuration;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Common;
using EvlaVia.Entity;
using Dapper;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Syspro.Library.Repository
{
    public abstract partial class MasterRepositoryDapper
    {
    }
}
