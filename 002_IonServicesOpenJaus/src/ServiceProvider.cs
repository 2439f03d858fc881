/*
 * Registers the OpenJAUS service with the framework only on supported hardware. The core board
 * type and the product id must both be CORE, or both be IAI. On any other combination, an empty
 * list still goes to the base registration.
 */
namespace Ion.Services.OpenJaus
{
	using System.Collections.Generic;
	using Ion.Framework;
	using Ion.Framework.Service;

	/// <summary>
	/// The identifier matches the name passed to the base constructor.
	/// </summary>
	[ServiceIdentifier("OpenJausServicesProvider")]
	[ServiceCategory("02D4E93E-7FE6-4cbd-A2E2-A20D134A2233")]
	[ServiceVersion("1.0")]
	[global::System.ComponentModel.DisplayName("OpenJAUS Services Providers")]
	[global::System.ComponentModel.Description("Publish and register all system services")]
	public class ServiceProvider : BaseServiceProvider
	{
		private List<string> m_ServiceList = new List<string>();

        //---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public ServiceProvider() : base("OpenJausServicesProvider")
		{
		}

        //---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public override void RegisterServices()
		{
			List<IService> services = new List<IService>();

            //make sure we are on the core board, or the iai encoder board
            BoardInfoBoardType type = BoardInfoWrapper.GetBoardType(BoardInfoBoard.CoreBoard);
            BoardInfoProductId productId = BoardInfoWrapper.GetProductId();
            // A mixed pair, such as an IAI board reporting a CORE product id, adds no service.
            if ((type == BoardInfoBoardType.CORE && productId == BoardInfoProductId.CORE) ||
                (type == BoardInfoBoardType.IAI && productId == BoardInfoProductId.IAI))
			{
				services.Add(new OpenJausService());
			}

			// Called even when the list is empty, so base registration always runs.
			base.RegisterServices(services);
		}
    }
}
