/*
 * Defines a named package entity in the SQLite table "Package". Its CarrierMatches collection
 * starts as an empty set, so matches can be added to a new package without a null check.
 */
using SQLite.CodeFirst;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities.SQLite
{
	[Table("Package")]
	public class Package_SQLite
	{
        public Package_SQLite()
        {
            this.CarrierMatches = new HashSet<CarrierMatch_SQLite>();
        }

        [Key]
		[Autoincrement]
		public long Id { get; set; } 
		[Required(AllowEmptyStrings=true)]
		[MaxLength(200)]
		public string PackageName { get; set; }


		public virtual ICollection<CarrierMatch_SQLite> CarrierMatches { get; set; }
    }
}
