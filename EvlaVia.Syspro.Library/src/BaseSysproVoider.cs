/*
 * Holds only the detail and master repositories, which stay null until a subclass calls
 * InitializeClasses. That method takes the mode as an argument instead of reading configuration.
 * Delivery picks the Sor pair and any other mode picks the Mdn pair.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Syspro.Library.Repository;
using EvlaVia.Syspro.Library.Repository.Delivery;
using EvlaVia.Syspro.Library.Repository.Dispatch;

namespace EvlaVia.Syspro.Library
{
	public abstract class BaseSysproVoider
	{
		protected DetailRepositoryDapper detailRepositoryDapper;

		protected MasterRepositoryDapper masterRepositoryDapper;
        
		protected void InitializeClasses(SysproConfigMode mode)
		{
			if (mode == EvlaVia.Common.Enums.SysproConfigMode.Delivery)
			{
				detailRepositoryDapper = new SorDetailRepository();
				masterRepositoryDapper = new SorMasterRepository();
			}
			else
			{
				detailRepositoryDapper = new MdnDetailRepository();
				masterRepositoryDapper = new MdnMasterRepository();
			}
		}
	}
}
