/*
 * Tests the consultaonline page through Site, whose application is seeded with two companies and
 * one receipt each by SQL in a static initializer. The pages are reached by GET query strings, by
 * posted forms (plain or ajax), by a direct execute call, as a component and by a dyncall. Each
 * test checks the status, Location, body, session and cookie of the Reply. Static fields
 * initialise in textual order, so the data is in place before the first request takes the shared
 * GX_SESSION_ID cookie that Post and the ajax tests resend.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace ConsultaOnLine.Tests
{
	// Companies 9001 (a logo, no previous system) and 9002 (previous system up to 31/12/20), one receipt each.
	public class ConsultaOnLineTests
	{
		/// <summary>
		/// Stored as 9002's URL_ANTERIOR; redirects to the previous system are expected to equal it
		/// exactly.
		/// </summary>
		const String Anterior = "http://anterior.example/consulta.aspx";
		/// <summary>
		/// Written into Empresa through decode(hex) and compared byte for byte with the logo file
		/// the page serves.
		/// </summary>
		static readonly byte[] Logo = {0x89, 0x50, 0x4e, 0x47, 1, 2, 3};
		static readonly Site site = Setup();
		/// <summary>
		/// A GET with an empty query, taken once; its GX_SESSION_ID is the cookie the posts carry.
		/// </summary>
		static readonly String cookie = site.Request("").Cookie;

		static Site Setup( )
		{
			Site site = Site.Instance;
			// Deletes before inserting so reruns find one copy of each row; the dependent tables
			// are cleared before Empresa. 9001's stored hash is AB12CD34 while the form sends
			// AB12CD, and the tests expect that code to pass.
			site.Sql("DELETE FROM FECab WHERE EmpresaId IN (9001, 9002); DELETE FROM EmpresaParm WHERE EmpresaId IN (9001, 9002); DELETE FROM Empresa WHERE EmpresaId IN (9001, 9002);"
				+ "INSERT INTO Empresa VALUES (9001, 219990000011, decode('" + BitConverter.ToString(Logo).Replace("-", "") + "', 'hex'), NULL), (9002, 219990000022, NULL, NULL);"
				+ "INSERT INTO EmpresaParm VALUES (9002, 'URL_ANTERIOR', '" + Anterior + "'), (9002, 'FECHA_FIN_ANTERIOR', '31/12/20');"
				+ "INSERT INTO FECab VALUES (9001, '2021-03-15', 7, 219990000011, 111, 'A', 1234, 1500.50, 'AB12CD34'), (9002, '2021-02-01', 8, 219990000022, 101, 'B', 5, 10.00, 'QW12ER');");
			return site;
		}

		// Posts the form of company 9001's receipt with the given fields changed; prefix "gxajaxEvt," makes it the ajax call.
		static Reply Post( String prefix, String eventName, params String[] fields )
		{
			// Defaults match 9001's receipt row; the total uses a decimal comma, as the page shows
			// it.
			Dictionary<String, String> form = new Dictionary<String, String> {
				{"vEMPRESAID", "9001"}, {"vFEEMIRUCEMISOR", "219990000011"}, {"vFEIDDOCTIPOCFE", "111"}, {"vFEIDDOCSERIE", "A"},
				{"vFEIDDOCNRO", "1234"}, {"vFETOTMNTTOTAL", "1500,50"}, {"vFEHASH", "AB12CD"}, {"vFECHADIGITADA", ""}, {"_EventName", eventName}
			};
			// Each "name=value" replaces a default or adds a new key.
			foreach ( String field in fields )
				form[field.Split('=')[0]] = field.Split('=')[1];
			// Values are URL-encoded, keys are sent as they are.
			String body = String.Join("&", form.Select(item => item.Key + "=" + HttpUtility.UrlEncode(item.Value)));
			// The query keeps the company but zeroes the other parameters, e.g.
			// "gxajaxEvt,9001,0,0,,0,0.00,", so the posted fields alone describe the receipt.
			return site.Request(prefix + form["vEMPRESAID"] + ",0,0,,0,0.00,", body, cookie);
		}

		static readonly String[] Company9002 = {"vEMPRESAID=9002", "vFEEMIRUCEMISOR=219990000022", "vFEIDDOCTIPOCFE=101", "vFEIDDOCSERIE=B", "vFEIDDOCNRO=5", "vFETOTMNTTOTAL=10,00", "vFEHASH=QW12ER"};

		static String Value( Reply reply, String id )
		{
			// Takes the value attribute of the tag carrying that id, decoded; with no match the
			// result is "".
			return HttpUtility.HtmlDecode(Regex.Match(reply.Body, "id=\"" + id + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
		}

		static String[] Messages( Reply reply )
		{
			// Without RegexOptions.Singleline, "." stops at a newline, and the lazy match stops at
			// the first closing div; with no viewer the array is empty.
			String viewer = Regex.Match(reply.Body, "<div id=\"gxErrorViewer\"[^>]*>(.*?)</div>").Groups[1].Value;
			return Regex.Matches(viewer, "<span>(.*?)</span>").Cast<Match>().Select(span => HttpUtility.HtmlDecode(span.Groups[1].Value)).ToArray();
		}

		[Fact]
		public void OpeningTheFormShowsTheCompanyAndThePrefilledFields( )
		{
			// Parameters in order: company, RUC, type, series, number, total, hash; a RUC of 0 is
			// filled with the company's own, 219990000011.
			Reply reply = site.Request("9001,0,112,A,1234,1500.50,AB12CD");
			Assert.Equal(200, reply.Status);
			Assert.Equal(new[] {"219990000011", "A", "1234", "1500,50", "AB12CD"}, new[] {"vFEEMIRUCEMISOR", "vFEIDDOCSERIE", "vFEIDDOCNRO", "vFETOTMNTTOTAL", "vFEHASH"}.Select(id => Value(reply, id)));
			Assert.Equal(40, Regex.Matches(reply.Body, "<option ").Count);
			Assert.Contains("<option value=\"112\" selected>NC Factura</option>", reply.Body);
			// The image path is relative to the site root, the parent of the test directory, as in
			// Site.Start.
			String logo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", Regex.Match(reply.Body, "<img id=\"vEMPRESALOGO\" src=\"([^\"]*)\"").Groups[1].Value);
			Assert.Equal(Logo, File.ReadAllBytes(logo));
			// The logo is being sent to one browser while another opens the page.
			using ( File.OpenRead(logo) )
				Assert.Equal(200, site.Request("9001,0,0,,0,0.00,").Status);
			// Company 9001 has no previous system, so the block is hidden.
			Assert.Contains("id=\"TEXTBLOCK9\" class=\"TextBlock\" style=\";display:none;\"", reply.Body);
			Assert.StartsWith("GX_SESSION_ID=", reply.Cookie);
		}

		[Fact]
		public void StartRoutineDefaultsTheCompanyKeepsAGivenRutAndShowsTheDateForAPreviousSystem( )
		{
			// With no parameters the company defaults to 1, while a non-zero RUC is kept as given.
			Assert.Equal("1", Value(site.Request(""), "vEMPRESAID"));
			Assert.Equal("219990000099", Value(site.Request("9001,219990000099,111,A,1,1.00,X"), "vFEEMIRUCEMISOR"));
			Reply reply = site.Request("9002,0,0,,0,0.00,");
			// 9002 has FECHA_FIN_ANTERIOR, so the block and the date field are shown.
			Assert.Contains("id=\"TEXTBLOCK9\" class=\"TextBlock\" style=\"\"", reply.Body);
			Assert.Matches("id=\"vFECHADIGITADA\"[^>]*style=\"text-align:right;\"", reply.Body);
		}

		[Fact]
		public void ConsultingAReceiptSetsTheSessionAndRedirects( )
		{
			Reply reply = Post("", "EENTER.");
			Assert.Equal(302, reply.Status);
			Assert.EndsWith("/consultacomprobante.aspx", reply.Location);
			// Values are trimmed before comparing; the stored 2021-03-15 comes back as 15/03/21.
			Assert.Equal(new[] {"9001", "15/03/21", "7"}, new[] {"EMPRESAID", "FEFECHAALTA", "FECABID"}.Select(key => reply.Session[key].Trim()));
		}

		[Fact]
		public void ConsultingAWrongCodeOrAMissingReceiptShowsWhy( )
		{
			// Only the last character differs; the stored hash must not appear, and the session
			// stays empty.
			Reply reply = Post("", "EENTER.", "vFEHASH=AB12CX");
			Assert.Equal(new[] {"Cod. de seguridad incorrecto"}, Messages(reply));
			Assert.DoesNotContain("AB12CD34", reply.Body);
			Assert.Empty(reply.Session);
			Assert.Equal(new[] {"Comprobante incorrecto"}, Messages(Post("", "EENTER.", "vFEIDDOCNRO=9")));
		}

		[Fact]
		public void NumbersOutOfRangeAndInvalidDatesAreRefusedBeforeTheConsult( )
		{
			// A 13-digit RUC, an 8-digit number and a negative total each give one message, three
			// in all.
			Reply reply = Post("", "EENTER.", "vFEEMIRUCEMISOR=2199900000111", "vFEIDDOCNRO=12345678", "vFETOTMNTTOTAL=-1");
			Assert.Equal(new[] {"Número no válido", "Número no válido", "Número no válido"}, Messages(reply));
			Assert.Equal(new[] {"El valor de fechadigitada no es una fecha válida"}, Messages(Post("", "EENTER.", "vFECHADIGITADA=31/02/21")));
		}

		[Fact]
		public void ReceiptsBeforeTheEndOfThePreviousSystemGoThere( )
		{
			// The end date itself, 31/12/20, still goes to the previous system while 01/01/21
			// stays; validating the date field redirects only in the first case.
			Assert.Equal(Anterior, Post("", "EENTER.", Company9002.Concat(new[] {"vFECHADIGITADA=31/12/20"}).ToArray()).Location);
			Assert.EndsWith("/consultacomprobante.aspx", Post("", "EENTER.", Company9002.Concat(new[] {"vFECHADIGITADA=01/01/21"}).ToArray()).Location);
			Assert.Equal(Anterior, Post("", "EVFECHADIGITADA.ISVALID.", Company9002.Concat(new[] {"vFECHADIGITADA=31/12/20"}).ToArray()).Location);
			Assert.Null(Post("", "EVFECHADIGITADA.ISVALID.", Company9002.Concat(new[] {"vFECHADIGITADA=01/01/21"}).ToArray()).Location);
		}

		[Fact]
		public void TheAjaxCallAnswersTheEventsInJson( )
		{
			// An ajax call echoes values under gxValues and puts messages in gxMessages instead of
			// the error viewer.
			Reply reply = Post("gxajaxEvt,", "EENTER.", "vFEIDDOCNRO=9");
			Assert.StartsWith("{\"gxValues\":{", reply.Body);
			Assert.Contains("\"AV12FEIDDocNro\":\"9\"", reply.Body);
			Assert.EndsWith("\"gxMessages\":[\"Comprobante incorrecto\"]}", reply.Body);
			Assert.DoesNotContain("AB12CD34", Post("gxajaxEvt,", "EENTER.", "vFEHASH=AB12CX").Body);
			// A new application in its own domain accepts the cookie taken from the first one.
			Assert.StartsWith("{\"gxValues\":{", Site.Start().Request("gxajaxEvt,9001,0,0,,0,0.00,", "_EventName=EENTER.", cookie).Body);
			reply = Post("gxajaxEvt,", "EVFECHADIGITADA.ISVALID.", Company9002.Concat(new[] {"vFECHADIGITADA=31/12/20"}).ToArray());
			Assert.Equal(200, reply.Status);
			// In ajax the redirect is a gxRedirect entry with status 200, not a 302.
			Assert.EndsWith("\"gxRedirect\":\"" + Anterior + "\"}", reply.Body);
		}

		[Fact]
		public void TheAjaxCallWithoutTheSessionCookieIsRefused( )
		{
			// Without the cookie the ajax call gets an empty body.
			Assert.Equal("", site.Request("gxajaxEvt,9001,0,0,,0,0.00,", "_EventName=EENTER.&vFEIDDOCNRO=9").Body);
		}

		[Fact]
		public void AnotherObjectRendersThePageWithItsValues( )
		{
			Reply reply = site.Execute(9001, 0, 112, "A", 1234, 1500.50m, "AB12CD");
			Assert.Equal(new[] {"219990000011", "1234", "1500,50"}, new[] {"vFEEMIRUCEMISOR", "vFEIDDOCNRO", "vFETOTMNTTOTAL"}.Select(id => Value(reply, id)));
			Assert.Contains("<option value=\"112\" selected>", reply.Body);
			// Component parameters are typed long, long, short, String, int, decimal, String, in
			// the order of the query.
			reply = site.Component(new Object[] {9001L, 219990000099L, (short)111, "A", 1234, 1500.50m, "AB12CD"});
			Assert.StartsWith("<title>Consulta On Line</title>", reply.Body);
			Assert.Equal("219990000099", Value(reply, "vFEEMIRUCEMISOR"));
			// The dyncall prefix names the object before the usual parameters.
			reply = site.Request("dyncall,consultaonline,9001,0,113,A,1234,1500.50,AB12CD", null, cookie);
			Assert.Equal(new[] {"219990000011", "1500,50"}, new[] {"vFEEMIRUCEMISOR", "vFETOTMNTTOTAL"}.Select(id => Value(reply, id)));
			Assert.Contains("<option value=\"113\" selected>", reply.Body);
		}
	}
}
