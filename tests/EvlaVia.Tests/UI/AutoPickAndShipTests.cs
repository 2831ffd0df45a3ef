using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.UI
{
    [Collection("Config")]
    public class AutoPickAndShipTests
    {
        // Special functions / auto pick and ship: the package rows are saved (new ones added, the others updated) for this
        // PC's configuration mode, and a deleted row is gone from the next load.
        [Fact]
        public void PackageRowsAreSavedForThisPcAndDeleted()
        {
            EvlaViaDbFixture.NewDatabase();
            var repository = new AutoPickAndShipRepository();
            repository.UpdateAll(new List<AutoPickAndShip>
            {
                new AutoPickAndShip { Description = "Small box", Weight = "2", Length = "10", Width = "8", Height = "4" },
                new AutoPickAndShip { Description = "Tube", Weight = "1", Length = "30", Width = "3", Height = "3" }
            });

            var saved = repository.GetAll();
            var box = saved.Single(p => p.Description == "Small box");
            box.Weight = "2.5";
            repository.UpdateAll(saved);
            repository.Delete(saved.Single(p => p.Description == "Tube").Id);

            var reloaded = repository.GetAll().Single();
            Assert.Equal("2.5", reloaded.Weight);
            Assert.Equal(1, reloaded.PCId);
        }
    }
}
