namespace Bralerio.AppServices.Exception
{
	/// <summary>
	/// The application's own exception: what the business logic raises, and what the bridges wrap system errors in.
	/// </summary>
	public class Exception : System.ApplicationException
	{
		public Exception(string message) : base(message)
		{
		}

		/// <summary>
		/// The system error stays reachable as InnerException.
		/// </summary>
		public Exception(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
