using Calrara.Server.Util;

namespace Calrara.Server.Services
{
	/// <summary>
	/// StartService and StopService have empty bodies. This class only sets its ServiceName and
	/// releases its components on dispose.
	/// </summary>
	internal class OmniaLicenseManagerService : OmniaWatchableService
	{		
		private System.ComponentModel.Container components = null;	
				
		//****************************************************************

		public OmniaLicenseManagerService():base()
		{			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			

		}//CTR

		//****************************************************************

		protected override void StartService()
		{		
		
		}//StartService

		//****************************************************************

		protected override void StopService()
		{
			
		}



		//****************************************************************

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base class is disposed last, after this class's own components.
			base.Dispose( disposing );
		}

		//****************************************************************

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// OmniaLicenseManagerService
			//
            this.ServiceName = "Omnia License Manager Service";			
		}
		#endregion

	}//class
}//Namespace
