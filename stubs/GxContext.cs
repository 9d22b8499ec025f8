// Stand-in for the GeneXus .NET runtime: the request's context (IGxContext, GxContext) over
// System.Web's HttpContext.Current, written from what the project's objects call.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using GeneXus.Data;
using GeneXus.Http;
using GeneXus.Utils;

namespace GeneXus.Application
{
	public interface IGxContext
	{
		HttpContext HttpContext { get; }
		Dictionary<String, IGxDataStore> DataStores { get; }
		HttpAjaxContext httpAjaxContext { get; }
		GxHttpResponse GX_webresponse { get; }
		LocalUtil localUtil { get; }
		msglist GX_msglist { get; set; }
		short Gx_err { get; set; }
		short wbHandled { get; set; }
		short wbGlbDoneStart { get; set; }
		short nUserReturn { get; set; }
		short wjLocDisableFrm { get; set; }
		String wjLoc { get; set; }
		bool OutputEnabled { get; set; }
		bool AjaxRequest { get; set; }
		bool Wrapped { get; }
		IGxDataStore GetDataStore( String id );
		void CloseConnections( );
		IGxSession GetSession( );
		void SetDefaultTheme( String theme );
		String GetTheme( );
		String GetImagePath( String id, String kbId, String theme );
		String GetButtonType( );
		String GetBuildNumber( int build );
		bool isSmartDevice( );
		bool isAjaxRequest( );
		void SetWrapped( bool wrapped );
		String GetRequestMethod( );
		String GetCookie( String name );
		short SetCookie( String name, String value, String path, DateTime expires, String domain, short secure );
		String GetMessage( String id, params Object[] args );
		void WriteHtmlText( String text );
		void WriteHtmlTextNl( String text );
		void SendWebValue( String text );
		void skipLines( int lines );
		void AddJavascriptSource( String file, String query );
		void CloseHtmlHeader( );
		String convertURL( String url );
		String PathToRelativeUrl( String path );
		void setWebReturnParms( Object[] parms );
		void Redirect( String url );
		void DispatchAjaxCommands( );
		String getJSONResponse( );
	}

	public class GxContext : IGxContext
	{
		static readonly Dictionary<String, String> Messages = new Dictionary<String, String> {
			{"GXM_badnum", "Número no válido"},
			{"GXM_faildate", "El valor de {0} no es una fecha válida"}
		};
		String theme = "";
		String ajaxRedirect;

		public GxContext( )
		{
			HttpContext = HttpContext.Current;
			DataStores = new Dictionary<String, IGxDataStore>();
			httpAjaxContext = new HttpAjaxContext();
			GX_webresponse = new GxHttpResponse(HttpContext.Response);
			localUtil = new LocalUtil();
			GX_msglist = new msglist();
			OutputEnabled = true;
			wjLoc = "";
		}

		public HttpContext HttpContext { get; private set; }
		public Dictionary<String, IGxDataStore> DataStores { get; private set; }
		public HttpAjaxContext httpAjaxContext { get; private set; }
		public GxHttpResponse GX_webresponse { get; private set; }
		public LocalUtil localUtil { get; private set; }
		public msglist GX_msglist { get; set; }
		public short Gx_err { get; set; }
		public short wbHandled { get; set; }
		public short wbGlbDoneStart { get; set; }
		public short nUserReturn { get; set; }
		public short wjLocDisableFrm { get; set; }
		public String wjLoc { get; set; }
		public bool OutputEnabled { get; set; }
		public bool AjaxRequest { get; set; }
		public bool Wrapped { get; private set; }

		public IGxDataStore GetDataStore( String id )
		{
			IGxDataStore ds;
			DataStores.TryGetValue(id, out ds);
			return ds;
		}

		public void CloseConnections( )
		{
			foreach ( IGxDataStore ds in DataStores.Values )
				ds.Close();
		}

		public IGxSession GetSession( )
		{
			return new GxWebSession(HttpContext);
		}

		public void SetDefaultTheme( String theme )
		{
			this.theme = theme;
		}

		public String GetTheme( )
		{
			return theme;
		}

		// The KB's images are not part of this project: every one is the blank placeholder.
		public String GetImagePath( String id, String kbId, String theme )
		{
			return GxWebStd.BlankImage;
		}

		// The client stand-in posts the event when the button submits the form (see gxgral.js).
		public String GetButtonType( )
		{
			return "submit";
		}

		public String GetBuildNumber( int build )
		{
			return build.ToString();
		}

		// The objects are generated for web browsers, not for smart devices.
		public bool isSmartDevice( )
		{
			return false;
		}

		public bool isAjaxRequest( )
		{
			return AjaxRequest;
		}

		public void SetWrapped( bool wrapped )
		{
			Wrapped = wrapped;
		}

		public String GetRequestMethod( )
		{
			return HttpContext.Request.HttpMethod;
		}

		public String GetCookie( String name )
		{
			HttpCookie cookie = Array.IndexOf(HttpContext.Response.Cookies.AllKeys, name) >= 0 ? HttpContext.Response.Cookies[name] : HttpContext.Request.Cookies[name];
			return cookie == null ? "" : HttpUtility.UrlDecode(cookie.Value);
		}

		public short SetCookie( String name, String value, String path, DateTime expires, String domain, short secure )
		{
			HttpCookie cookie = new HttpCookie(name, HttpUtility.UrlEncode(value));
			if ( path != "" )
				cookie.Path = path;
			if ( expires != DateTime.MinValue )
				cookie.Expires = expires;
			if ( domain != "" )
				cookie.Domain = domain;
			cookie.Secure = secure != 0;
			HttpContext.Response.Cookies.Add(cookie);
			return 0;
		}

		public String GetMessage( String id, params Object[] args )
		{
			String text;
			return Messages.TryGetValue(id, out text) ? String.Format(text, args) : id;
		}

		public void WriteHtmlText( String text )
		{
			if ( OutputEnabled )
				HttpContext.Response.Write(text);
		}

		public void WriteHtmlTextNl( String text )
		{
			WriteHtmlText(text + "\n");
		}

		public void SendWebValue( String text )
		{
			WriteHtmlText(HttpUtility.HtmlEncode(text));
		}

		public void skipLines( int lines )
		{
			WriteHtmlText(new String('\n', lines));
		}

		public void AddJavascriptSource( String file, String query )
		{
			WriteHtmlTextNl("<script type=\"text/javascript\" src=\"" + file + query + "\"></script>");
		}

		public void CloseHtmlHeader( )
		{
			if ( ! Wrapped )
				WriteHtmlTextNl("</head>");
		}

		public String convertURL( String url )
		{
			return url;
		}

		// A blob read from the database is a file under the site's folder (see IFieldGetter.getBLOBFile).
		public String PathToRelativeUrl( String path )
		{
			String root = HttpRuntime.AppDomainAppPath;
			return path.StartsWith(root) ? path.Substring(root.Length).Replace('\\', '/') : path;
		}

		// The values go back to a caller that opened this page as a popup: pages here are opened
		// directly or by URL, so there is no such caller to hand them to.
		public void setWebReturnParms( Object[] parms )
		{
		}

		public void Redirect( String url )
		{
			if ( isAjaxRequest( ) )
				ajaxRedirect = url;
			else
				HttpContext.Response.Redirect(url, false);
		}

		public void DispatchAjaxCommands( )
		{
			GX_webresponse.AddString(getJSONResponse());
		}

		public String getJSONResponse( )
		{
			Dictionary<String, Object> response = new Dictionary<String, Object> {
				{"gxValues", httpAjaxContext.Values},
				{"gxProps", httpAjaxContext.Props},
				{"gxMessages", GX_msglist}
			};
			if ( ajaxRedirect != null )
				response["gxRedirect"] = ajaxRedirect;
			return new JavaScriptSerializer().Serialize(response);
		}
	}

	public class GXProcedure
	{
		public IGxContext context;
		protected bool IsMain;
	}
}

namespace GeneXus.Http
{
	public interface IGxSession
	{
		void Set( String key, String value );
	}

	public class GxWebSession : IGxSession
	{
		HttpContext httpContext;

		public GxWebSession( HttpContext httpContext )
		{
			this.httpContext = httpContext;
		}

		public void Set( String key, String value )
		{
			httpContext.Session[key] = value;
		}
	}

	public class HttpAjaxContext
	{
		public readonly Dictionary<String, String> Values = new Dictionary<String, String>();
		public readonly Dictionary<String, Dictionary<String, String>> Props = new Dictionary<String, Dictionary<String, String>>();

		// The page's variables (AV…) go to the client; the table's attributes (A<n>…), such as the receipt's
		// FEHash, stay on the server.
		public void ajax_rsp_assign_attri( String cmpContext, bool sendAjax, String name, String value )
		{
			if ( ! Regex.IsMatch(name, "^A[0-9]") )
				Values[name] = value;
		}

		public void ajax_rsp_assign_prop( String cmpContext, bool sendAjax, String control, String property, String value )
		{
			Dictionary<String, String> props;
			if ( ! Props.TryGetValue(control, out props) )
				Props[control] = props = new Dictionary<String, String>();
			props[property] = value;
		}
	}

	public class GxHttpResponse
	{
		HttpResponse response;

		public GxHttpResponse( HttpResponse response )
		{
			this.response = response;
		}

		public void AppendHeader( String name, String value )
		{
			response.AppendHeader(name, value);
		}

		public void AddString( String text )
		{
			response.Write(text);
		}
	}
}
