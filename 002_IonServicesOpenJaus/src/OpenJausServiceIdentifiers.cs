namespace Ion.Services.OpenJaus
{
	#region OpenJausServiceIdentifiers
	/// <summary>
	/// A constant class that defines string constants that identify the OpenJaus Services.
	/// NOTE: These string identifiers are well known when building systems.  Changing the values has the same affect
	///  as changing the name of a Service, which means you will have to modify your configuration files.
	/// </summary>
	public sealed class OpenJausServiceIdentifiers
	{
		//DO NOT CHANGE THESE UNLESS YOU KNOW WHAT YOU ARE DOING! 
		//THESE VALUES ARE SERIALIZED IN EVERY SERVICE
		//AND MUST BE CHANGED EVERYWHERE!!!
		#region Service Identifiers

		/// <summary>
		/// The identifier for the OpenJaus Device Provider.
		/// </summary>
		public const string OpenJausServicesProvider = "OpenJausServicesProvider";

		/// <summary>
		/// The identifier for the OpenJaus Device.
		/// </summary>
		public const string OpenJausService = "OpenJausService";

		#endregion
	}
	#endregion

	#region OpenJausServiceCategories

	/// <summary>
	/// A constant class that defines OpenJaus Service categories
	/// </summary>
	public sealed class OpenJausServiceCategories
	{
		/// <summary>
		/// The identifier for OpenJaus Services
		/// </summary>
		public const string OpenJausServiceCategory = "C9E6743D-9FC3-44C4-B38E-EE58D2F662B3";
	}
	#endregion
}
