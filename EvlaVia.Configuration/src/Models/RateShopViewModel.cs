using System.Collections.ObjectModel;

namespace EvlaVia.Configuration.Models
{
    /// <summary>The parcels of the rate-shopping window: a grid that always shows at least five rows.</summary>
    public class RateShopViewModel
    {
        private const int EmptyRowCount = 5;

        public RateShopViewModel()
        {
            RateShopPackageCollection = new ObservableCollection<RateShopPackageModel>();
            InsertEmptyRecords();
        }

        public ObservableCollection<RateShopPackageModel> RateShopPackageCollection { get; set; }

        /// <summary>Fills the grid with blank, locked rows.</summary>
        public void InsertEmptyRecords()
        {
            for (int i = 0; i < EmptyRowCount; i++)
            {
                RateShopPackageCollection.Add(new RateShopPackageModel { Weight = "", Quantity = "", IsEmptyRow = true });
            }
        }
    }
}
