/*
 * Starts the application on a freshly deleted temporary SQLite file and waits for it to answer
 * HTTP. It then seeds rows whose dates are yesterday, today or tomorrow relative to the run date.
 * The xUnit class fixture builds one Server for all the tests of ModuleTests and kills it on
 * dispose. Each test fetches pages or posts them back with their hidden fields, then compares the
 * popup grid's codes or the tree's markup with what the seeded rows lead to.
 */
namespace Welririx.CDR.Project.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Linq;
	using System.Net.Http;
	using System.Text.RegularExpressions;
	using System.Threading;
	using Xunit;

	/// <summary>
	/// Runs ./start on a database file and ports of its own, and writes the rows that the tests read.
	/// </summary>
	public class Server : IDisposable
	{
		public const string Url = "http://127.0.0.1:18080/";
		private readonly Process start;

		public Server()
		{
			string db = Path.GetTempPath() + "cdr-test.db";
			File.Delete(db);
			// The start script is found four directories above the test build's output directory.
			ProcessStartInfo info = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../start")) { UseShellExecute = false };
			info.EnvironmentVariables["CDR_DB"] = db;
			info.EnvironmentVariables["PORT"] = "18080";
			info.EnvironmentVariables["FASTCGI_PORT"] = "19000";
			start = Process.Start(info);
			// ./start makes the schema before it serves, so rows are written once it answers.
			for (int i = 0; i < 300 && !Up(); i++)
				Thread.Sleep(1000);
			// Runs after up to 300 one-second polls, even if the server never answered; sqlite3
			// reads its SQL from standard input.
			Process sqlite = Process.Start(new ProcessStartInfo("sqlite3", db) { UseShellExecute = false, RedirectStandardInput = true });
			// Placeholders are {0} today, {1} tomorrow and {2} yesterday, so EXP1 ended yesterday,
			// FUT1 starts tomorrow and group GX ended yesterday.
			sqlite.StandardInput.Write(string.Format(
				"INSERT INTO CodeViolationGroup VALUES (1, 'G1', '', NULL, NULL), (2, 'G2', '', '{0}', '{1}'), (3, 'GX', '', NULL, '{2}');" +
				"INSERT INTO CodeViolation VALUES (1, 1, 'IN1', '', '{0}', NULL), (2, 1, 'EXP1', '', NULL, '{2}'), (3, 1, 'FUT1', '', '{1}', NULL)," +
				" (4, 2, 'TODAY1', '', NULL, '{0}'), (5, 1, NULL, 'no code', NULL, NULL), (6, 3, 'XG1', '', NULL, NULL);" +
				"INSERT INTO ApplicationType VALUES (1, 'BLD', ''), (2, 'ELE', '');" +
				"INSERT INTO ApplicationTypeCodeViolationGroup VALUES (1, 1, 2), (2, 1, 3);" +
				"INSERT INTO InspectionType VALUES (1, 1, 'INSP1', '', '{0}', NULL);" +
				"INSERT INTO ReviewType VALUES (1, 'REV1', 'Plans');",
				DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"), DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd")));
			// Closing standard input ends the sqlite3 session; without it WaitForExit would wait
			// for input that never comes.
			sqlite.StandardInput.Close();
			sqlite.WaitForExit();
		}

		private static bool Up()
		{
			try
			{
				// Blocking on Result wraps a refused connection in AggregateException, which
				// counts as not up, as does a non-success status.
				return new HttpClient().GetAsync(Url).Result.IsSuccessStatusCode;
			}
			catch (AggregateException)
			{
				return false;
			}
		}

		public void Dispose()
		{
			Process.Start("kill", start.Id.ToString()).WaitForExit();
		}
	}

	/// <summary>
	/// The module's pages and the code violation popup, through HTTP.
	/// </summary>
	public class ModuleTests : IClassFixture<Server>
	{
		private readonly HttpClient client = new HttpClient();

		private string Get(string path)
		{
			return client.GetStringAsync(Server.Url + path).Result;
		}

		// Posts the page's hidden fields back with the given name/value pairs.
		private string Post(string path, string page, params string[] fields)
		{
			List<KeyValuePair<string, string>> form = Regex.Matches(page, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"").Cast<Match>()
				.Select(match => new KeyValuePair<string, string>(match.Groups[1].Value, match.Groups[2].Value)).ToList();
			// Fields alternate name and value, so an odd count reads past the end of the array.
			for (int i = 0; i < fields.Length; i += 2)
				form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
			return client.PostAsync(Server.Url + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
		}

		// The codes in the popup's grid, in order.
		private static string Codes(string page)
		{
			// Without Singleline the lazy match needs the table on one line, as Grid.Render writes
			// it; no table gives an empty string.
			string grid = Regex.Match(page, "<table id=\"view_gdSearch\">.*?</table>").Value;
			// Header cells are th, so only data rows add their first cell.
			return string.Join(" ", Regex.Matches(grid, "<tr><td>([^<]*)</td>").Cast<Match>().Select(match => match.Groups[1].Value));
		}

		[Fact]
		public void TreeShowsViolationsUnderTheirGroups()
		{
			// The empty item is violation 5, whose code is NULL, sorted first within G1.
			Assert.Contains("<li>G1<ul><li></li><li>EXP1</li><li>FUT1</li><li>IN1</li></ul></li><li>G2<ul><li>TODAY1</li></ul></li>", Get("src/ProjCodeViolationManagerTree.aspx"));
		}

		[Fact]
		public void InspectionTypeGridShowsRowsWithTheirApplicationType()
		{
			Assert.Contains("<tr><td>BLD</td><td>INSP1</td><td>" + DateTime.Today.ToString("yyyy-MM-dd") + "</td><td></td><td>1</td></tr>", Get(""));
		}

		[Fact]
		public void ReviewTypeGridShowsItsRows()
		{
			Assert.Contains("<tr><td>REV1</td><td>Plans</td></tr>", Get(""));
		}

		[Fact]
		public void PopupOpensOnViolationsInEffect()
		{
			Assert.Contains("Code Violations", Get(""));
			Assert.Equal("IN1 TODAY1 XG1", Codes(Get("")));
			Assert.Equal("IN1 TODAY1 XG1", Codes(Get("?modal=false")));
		}

		[Fact]
		public void SearchFiltersOnFieldsAndEffectiveOnly()
		{
			string page = Get("");
			// EXP1 ended yesterday, so restricting to effective rows leaves nothing.
			Assert.Equal("", Codes(Post("Default.aspx", page, "view$ebCodeViol", "EXP1", "view$ckEffectiveOnly", "on", "Search", "Search")));
			Assert.Equal("EXP1 FUT1 IN1 TODAY1 XG1", Codes(Post("Default.aspx", page, "Search", "Search")));
		}

		[Fact]
		public void OnlyEffectiveGroupsLeavesOutExpiredGroups()
		{
			Assert.Equal("IN1 TODAY1", Codes(Get("?onlyEffGroups=true")));
		}

		[Fact]
		public void TypeShowsOnlyViolationsOfMappedGroupsInEffect()
		{
			// Application type 1 maps to groups 2 and 3; group 3 ended yesterday, leaving TODAY1
			// of group 2, and type 2 maps to no group.
			Assert.Equal("TODAY1", Codes(Get("?type=Application&key=1")));
			Assert.Equal("", Codes(Get("?type=Application&key=2")));
			string unknown = Get("?type=Nope&key=1");
			Assert.Contains("Unable to Generate Schema.", unknown);
			Assert.Equal("", Codes(unknown));
		}

		[Fact]
		public void CloseClearsTheTypeFilter()
		{
			string page = Get("?type=Application&key=1");
			Assert.DoesNotContain("Code Violations", Post("Default.aspx?type=Application&key=1", page, "Close", "Close"));
			// A later plain request shows the unfiltered codes again.
			Assert.Equal("IN1 TODAY1 XG1", Codes(Get("")));
		}
	}
}
