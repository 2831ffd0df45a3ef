/*
 * Runs the voiding routine on a repeating timer when this station is configured as the voider.
 */
using EvlaVia.CarrierApi.Endicia;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Library;
using EvlaVia.Library.Voiders;
using EvlaVia.Syspro.Library;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using EvlaVia.Helpers;
using EvlaVia.CarrierApi.USPS;
using EvlaVia.CarrierApi.UPS;

namespace EvlaVia.UI.AppCode.Managers
{
	public class VoiderManager : BaseVoider
	{
		object locker = new object();

		System.Timers.Timer timer;

		public void StartVoiding()
		{
			if (!Config.SystemSetup.AdminOptions.OperatorOptions.IsVoider) return;

			App.splashScreen.AddMessage("Initializing Voider");
			
			timer = new System.Timers.Timer();
			// The interval setting is in seconds; for example, 30 gives 30000 ms.
			timer.Interval = Convert.ToInt32(Config.SystemSetup.AdminOptions.OperatorOptions.VoidRoutineInterval) * 1000;
			timer.Elapsed += PerformVoiding;
			timer.Start();
		}
		
		/// <summary>
		/// Turns the timer off for the length of a run and back on in finally. An exception
		/// therefore does not stop later runs, and the next run comes one interval after this one
		/// ends.
		/// </summary>
		private void PerformVoiding(object sender, EventArgs e)
		{
			LogHelper.LogMessage("Disable the Voiding Service Timer to perform void action", voiderLogFileName);
			timer.Enabled = false;

			try
			{
				lock (locker)
				{
					Voider voider = new Voider();
					new CarrierVoidSeeder().Seed();
					voider.PerformVoiding();
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogMessage(ex.ToString(), voiderLogFileName);
			}
			finally
			{
				LogHelper.LogMessage("Enable the Voiding Service Timer to perform the next iteration after configured interval of time.", voiderLogFileName);
				timer.Enabled = true;
			}
		}
	}
}
