/*
 * Gives derived classes a shared set of Dapper repositories, all created when an instance is
 * constructed. The configured Syspro mode picks the detail and master repository pair. Delivery
 * selects the Sor pair and every other mode selects the Mdn pair, so subclasses can use the same
 * base-typed fields without checking the mode again.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Syspro.Library.Repository;
using EvlaVia.Syspro.Library.Repository.Delivery;
using EvlaVia.Syspro.Library.Repository.Dispatch;

namespace EvlaVia.Syspro.Library
{
	public abstract class BaseSyspro
	{
		protected internal DetailRepositoryDapper detailRepositoryDapper;

		protected internal MasterRepositoryDapper masterRepositoryDapper;

		protected internal SalAreaRepositoryDapper salAreaRepositoryDapper;

		protected internal AdmUSATaxRepositoryDapper admUSARepositoryDapper;

		protected internal AdmMultimediaRepositoryDapper admMultimediaRepositoryDapper;

		protected internal AdmMultimediaCtrlRepositoryDapper admMultimediaCtrlRepositoryDapper;

		protected internal TblCurrencyRepositoryDapper tblCurrencyRepositoryDapper;

		/// <summary>
		/// This one is created by its field initializer, which runs before the constructor body,
		/// unlike the repositories assigned in InitializeAbstractClasses.
		/// </summary>
		protected internal RmaMasterRepository rmaMasterRepository = new RmaMasterRepository();
        
		public BaseSyspro()
		{
			InitializeAbstractClasses();
		}

		private void InitializeAbstractClasses()
		{
			// Any mode other than Delivery, Dispatch included, falls through to the Mdn
			// repositories.
			if (Config.ERP.Syspro.Mode == EvlaVia.Common.Enums.SysproConfigMode.Delivery)
			{
				detailRepositoryDapper = new SorDetailRepository();
				masterRepositoryDapper = new SorMasterRepository();
			}
			else
			{
				detailRepositoryDapper = new MdnDetailRepository();
				masterRepositoryDapper = new MdnMasterRepository();
			}
			admMultimediaRepositoryDapper = new AdmMultimediaRepositoryDapper();
			admMultimediaCtrlRepositoryDapper = new AdmMultimediaCtrlRepositoryDapper();
			salAreaRepositoryDapper = new SalAreaRepositoryDapper();
			admUSARepositoryDapper = new AdmUSATaxRepositoryDapper();
			tblCurrencyRepositoryDapper = new TblCurrencyRepositoryDapper();
		}
	}
}
