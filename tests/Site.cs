/*
 * Hosts the site in an ASP.NET application domain of its own. Site derives from
 * MarshalByRefObject, so test calls cross into that domain, and Reply is serializable so it can be
 * returned from it. Each call builds a fake request with Worker, an HttpContext with a fresh
 * in-process session, and runs the page either as the configured handler or as a consultaonline
 * object. It then collects the status, Location header, body, GX_SESSION_ID cookie and session
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.SessionState;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Programs;
using Npgsql;

namespace ConsultaOnLine.Tests
{
	/// <summary>
	/// Copied by value back to the test domain.
	/// </summary>
	[Serializable]
	public class Reply
	{
		public int Status;
		public String Location, Body, Cookie;
		public Dictionary<String, String> Session = new Dictionary<String, String>();
	}

	// An ASP.NET application over the test site (web.config, and the built assemblies in its bin): each
	// request goes to the handler that web.config maps to consultaonline.aspx, as ASP.NET calls it.
	public class Site : MarshalByRefObject
	{
		/// <summary>
		/// Created on first use and shared by all tests in the domain.
		/// </summary>
		static Site instance;

		public static Site Instance
		{
			get { return instance ?? (instance = Start()); }
		}

		// The site started anew, in an application domain of its own.
		public static Site Start( )
		{
			// The physical directory is the parent of the test output; Site must load from that
			// directory's bin.
			return (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..")));
		}

		public void Sql( String sql )
		{
			// Runs in the hosted domain, so the "Default" connection string comes from the site's
			// configuration.
			using ( NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Default"].ConnectionString) )
			{
				connection.Open();
				new NpgsqlCommand(sql, connection).ExecuteNonQuery();
			}
		}

		public Reply Request( String query, String form = null, String cookie = null )
		{
			return Run(query, form, cookie, http =>
			{
				// Looks up the handler type mapped to consultaonline.aspx in web.config; First
				// throws if none is mapped.
				HttpHandlersSection handlers = (HttpHandlersSection)WebConfigurationManager.GetSection("system.web/httpHandlers");
				String type = handlers.Handlers.Cast<HttpHandlerAction>().First(handler => handler.Path == "consultaonline.aspx").Type;
				((IHttpHandler)Activator.CreateInstance(Type.GetType(type, true))).ProcessRequest(http);
			});
		}

		// Another object of the program calling the page with a context of its own.
		public Reply Execute( long empresaId, long ruc, short tipo, String serie, int nro, decimal total, String hash )
		{
			// The page receives a GxContext built here rather than one taken from the request.
			return Run("", null, null, http => new consultaonline(Context()).execute(ref empresaId, ref ruc, ref tipo, ref serie, ref nro, ref total, ref hash));
		}

		public Reply Component( Object[] parms )
		{
			return Run("", null, null, http =>
			{
				consultaonline component = new consultaonline(Context());
				// Parameters must be set before getresponse renders.
				component.setparameters(parms);
				component.getresponse("");
			});
		}

		static IGxContext Context( )
		{
			IGxContext context = new GxContext();
			// Data stores are loaded before the page can query.
			DataStoreUtil.LoadDataStores(context);
			return context;
		}

		static Reply Run( String query, String form, String cookie, Action<HttpContext> handle )
		{
			StringWriter output = new StringWriter();
			Worker worker = new Worker(query, form, cookie, output);
			HttpContext http = new HttpContext(worker);
			// Code that reads HttpContext.Current finds this request.
			HttpContext.Current = http;
			// Each call gets a new empty session, so state between requests travels only through
			// the cookie.
			IHttpSessionState session = new HttpSessionStateContainer("test", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
			SessionStateUtility.AddHttpSessionStateToContext(http, session);
			handle(http);
			// Flushing sends the status, headers and body to the Worker and the StringWriter.
			http.Response.Flush();
			Reply reply = new Reply { Status = worker.Status, Location = worker.Location, Body = output.ToString() };
			if ( http.Response.Cookies.AllKeys.Contains("GX_SESSION_ID") )
				reply.Cookie = "GX_SESSION_ID=" + http.Response.Cookies["GX_SESSION_ID"].Value;
			// Every session value is cast to String; any other type would throw.
			foreach ( String key in session )
				reply.Session[key] = (String)session[key];
			return reply;
		}

		class Worker : SimpleWorkerRequest
		{
			/// <summary>
			/// Null means a GET request.
			/// </summary>
			byte[] body;
			String cookie;
			public int Status = 200;
			public String Location;

			public Worker( String query, String form, String cookie, TextWriter output ) : base("consultaonline.aspx", query, output)
			{
				body = form == null ? null : Encoding.UTF8.GetBytes(form);
				this.cookie = cookie;
			}

			public override String GetHttpVerbName( ) { return body == null ? "GET" : "POST"; }
			public override byte[] GetPreloadedEntityBody( ) { return body; }
			/// <summary>
			/// The whole body is preloaded, so ASP.NET reads no more from the worker.
			/// </summary>
			public override bool IsEntireEntityBodyIsPreloaded( ) { return true; }
			public override void SendStatus( int status, String description ) { Status = status; }

			public override String GetKnownRequestHeader( int index )
			{
				// Form content type and length let Request.Form parse the body.
				if ( index == HeaderContentType && body != null )
					return "application/x-www-form-urlencoded";
				if ( index == HeaderContentLength && body != null )
					return body.Length.ToString();
				return index == HeaderCookie ? cookie : base.GetKnownRequestHeader(index);
			}

			/// <summary>
			/// Only Location is kept; other response headers are dropped.
			/// </summary>
			public override void SendKnownResponseHeader( int index, String value )
			{
				if ( index == HeaderLocation )
					Location = value;
			}
		}
	}
}
