// Stands in for the framework's Welririx.Core: results, the server's date and schema loader, and the
// current user's database setting.
namespace Welririx.Core
{
	using System;
	using Welririx.Core.Data;

	/// <summary>
	/// Outcome of a framework call.
	/// </summary>
	public class Result
	{
		public static readonly Result Success = new Result(true, false);
		public static readonly Result NoDataFound = new Result(true, true);
		public static readonly Result Failure = new Result(false, false);

		private Result(bool isSuccess, bool isNoDataFound)
		{
			IsSuccess = isSuccess;
			IsNoDataFound = isNoDataFound;
		}

		public bool IsSuccess { get; private set; }
		public bool IsNoDataFound { get; private set; }
	}

	/// <summary>
	/// Server-wide services.
	/// </summary>
	public static class ServerApplication
	{
		public static DateTime GetDateToday()
		{
			return DateTime.Today;
		}

		public static SchemaLoader GetSchemaLoader(string provider)
		{
			return new SchemaLoader(provider);
		}
	}

	/// <summary>
	/// The signed-in user; its provider is the connection string of the SQLite file that CDR_DB names.
	/// </summary>
	public static class CurrentUser
	{
		public static string GetProvider()
		{
			return "Data Source=" + Environment.GetEnvironmentVariable("CDR_DB");
		}
	}
}

namespace Welririx.Core.Quicksearch
{
}

namespace Welririx.UI
{
}
