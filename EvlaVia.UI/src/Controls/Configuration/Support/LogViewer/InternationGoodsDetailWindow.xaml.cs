/*
 * Modal window that shows one international goods record as a vertical field list, plus the
 * international documentation of its ship request. It also steps to the previous or next record of
 * the same ship request. The constructor stores the record key and calls LoadData, which also
 * records the ship request Id that the Previous and Next handlers use to re-query the sibling
 * list. DialogResult is false when the window closes through the close image and true when it
 * closes through the return-to-list button.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support.LogViewer
{
    /// <summary>
    /// Interaction logic for InternationGoodsDetailWindow.xaml
    /// </summary>
    public partial class InternationGoodsDetailWindow : Window
    {
        /// <summary>
        /// Key of the record on show; Previous and Next change it before calling LoadData again.
        /// </summary>
        long Id = 0;
        /// <summary>
        /// Set by LoadData from the loaded record and stays 0 until a record is found.
        /// </summary>
        long shipRequestId = 0;
        public InternationGoodsDetailWindow(long id)
        {
            InitializeComponent();
            this.Id = id;
            LoadData();
        }


        private void LoadData()
        {
            LogViewerRepository repo = new LogViewerRepository();
            SLInternationalGood internationalGood = repo.LoadInternationalGoodsByPK(this.Id);
            // When no record exists for the key, the window keeps whatever it last showed,
            // including the title and both grids.
            if (internationalGood == null)
            {
                return;
            }
            // The title shows the record Id padded to width 10 through Utils.PadOrderId.
            this.lblPageTitle.Content = "International Goods ID " + Utils.PadOrderId(internationalGood.Id.ToString(), 10);

            List<LogViewerModel> internationalGoodsItems = repo.LoadInternationalGoodsVerticalView(this.Id);
            dgInternationalGoodsDetail.ItemsSource = internationalGoodsItems;
            lbResults.Content = internationalGoodsItems.Count.ToString() + " Items";

            List<LogViewerModel> lstInternationalDocument = repo.LoadInternationalDocumentations(internationalGood.ShipRequest_Id.Value);
            dgInternationalDocument.ItemsSource = lstInternationalDocument;

            this.shipRequestId = internationalGood.ShipRequest_Id.Value;
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnReturnToList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void btnPrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LogViewerRepository repo = new LogViewerRepository();
            // The sibling list is read again on every click, so records added or removed since the
            // last load are taken into account.
            List<SLInternationalGood> lstInternationalGoodsModel = repo.LoadInternationalGoods(this.shipRequestId);
            int currentIndex = lstInternationalGoodsModel.FindIndex(p => p.Id == Id);
            // Index 0 (the first record) and -1 (Id no longer in the list) both stop here without
            // reloading.
            if (currentIndex <= 0)
            {
                return;
            }
            if (currentIndex - 1 < lstInternationalGoodsModel.Count)
            {
                Id = lstInternationalGoodsModel[currentIndex - 1].Id;
            }
            LoadData();
        }

        private void btnNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LogViewerRepository repo = new LogViewerRepository();
            List<SLInternationalGood> lstInternationalGoodsModel = repo.LoadInternationalGoods(this.shipRequestId);
            int currentIndex = lstInternationalGoodsModel.FindIndex(p => p.Id == Id);
            // With ids [5, 8, 9] and Id 8, the index is 1 and Id becomes 9; with Id 9 the index is
            // 2, and 2 + 1 equals the count, so nothing happens. If Id is missing from a non-empty
            // list, FindIndex gives -1 and the first record is loaded.
            if (currentIndex + 1 == lstInternationalGoodsModel.Count)
            {
                return;
            }
            if (currentIndex + 1 < lstInternationalGoodsModel.Count)
            {
                Id = lstInternationalGoodsModel[currentIndex + 1].Id;
            }
            LoadData();
        }
    }
}
