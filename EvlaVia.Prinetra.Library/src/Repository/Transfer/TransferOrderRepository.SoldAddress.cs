using Dapper;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using EvlaVia.Prinetra.Library.Abstraction;

namespace EvlaVia.Prinetra.Library.Repository.Transfer;

internal partial class TransferOrderRepository : OrderRepository
{
    private void PopulateSoldAddress(SqlConnection connection, Order order, dynamic transfer)
    {
        if (transfer.to_location_id != null)
        {
            string toLocationId = transfer.to_location_id.ToString();
            dynamic address = connection.Query("select * from [address] where id = @id", new { id = toLocationId }).FirstOrDefault();
            if (address != null)
            {
                order.SoldCustomerName = address.name;
                order.SoldAddress1 = address.mail_address1;
                order.SoldAddress2 = address.mail_address2;
                order.SoldCity = address.mail_city;
                order.SoldStateProv = address.mail_state;
                order.SoldCountryName = address.mail_country;
                order.SoldPostalCode = address.mail_postal_code;
                order.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "Address",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(address),
                });
            }
        }
    }

    private void AddUserDefinedEntities(SqlConnection connection, Order order, string orderNo, decimal customerId, string company_Id)
    {
    }

}
