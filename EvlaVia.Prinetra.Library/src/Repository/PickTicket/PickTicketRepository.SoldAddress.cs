using System.Dynamic;
using System.Linq;
using EvlaVia.Common;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Prinetra.Library.Abstraction;
using EvlaVia.Prinetra.Library.Entities;
using EvlaVia.Prinetra.Library.Models;
using System.Data.SqlClient;
using Dapper;

namespace EvlaVia.Prinetra.Library.Repository.PickTicket
{
    internal partial class PickTicketRepository: OrderRepository
    {
        private void PopulateSoldAddress(SqlConnection connection, Order order, dynamic oeHeader)
        {
            if (oeHeader.address_id != null)
            {
                string addressId = oeHeader.address_id.ToString();
                dynamic address = connection.Query("select * from [address] where id = @addressId", new { addressId })
                    .FirstOrDefault();

                // Check address if available
                if (address != null)
                {
                    order.SoldCustomerName = address.name;
                    order.SoldAddress1 = address.mail_address1;
                    order.SoldAddress2 = address.mail_address2;
                    order.SoldCity = address.mail_city;
                    order.SoldStateProv = address.mail_state;
                    order.SoldCountryName = address.mail_country;
                    order.SoldPostalCode = address.mail_postal_code;
                }
            }
        }
    }
}
