/*
 * Stores one mapping row in the SQLite table "P21CloudUserDefinedField", pairing a P21CloudField
 * name with an EvlaViaField name of up to 300 characters each.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
	[Table("P21CloudUserDefinedField")]
	public class P21CloudUserDefinedField_SQLite
	{
		[Key]
		[Autoincrement]
		public long Id { get; set; } 
		[MaxLength(300)]
		public string P21CloudField { get; set; }
		[MaxLength(300)]
		public string EvlaViaField { get; set; }
    }
}
