// Stand-in for the GeneXus .NET runtime: the base of the web objects, the IHttpHandler that
// ASP.NET calls, written from what the project's objects call.
using System;
using System.Reflection;
using System.Web;
using System.Web.Script.Serialization;
using GeneXus.Application;
using GeneXus.Encryption;
using GeneXus.Utils;

namespace GeneXus.Http
{
	public abstract class GXHttpHandler : IHttpHandler
	{
		public IGxContext context;
		protected bool IsMain;
		protected bool isStatic;
		String[] parms;
		int parmIndex;
		bool ajaxCallMode;

		public bool IsReusable
		{
			get { return false; }
		}

		public void ProcessRequest( HttpContext httpContext )
		{
			webExecute();
		}

		public abstract void webExecute( );

		protected abstract void createObjects( );

		public abstract void initialize( );

		public abstract void setparameters( Object[] obj );

		public abstract String getresponse( String sGXDynURL );

		public msglist GX_msglist
		{
			get { return context.GX_msglist; }
		}

		// The URL's parameters: consultaonline.aspx?p1,p2,... each one URL-encoded.
		protected String GetNextPar( )
		{
			if ( parms == null )
				parms = (context.HttpContext.Request.ServerVariables["QUERY_STRING"] ?? "").Split(',');
			return parmIndex < parms.Length ? HttpUtility.UrlDecode(parms[parmIndex++]) : "";
		}

		// The client stand-in sends its parameters in clear, so there is nothing to decrypt.
		protected String DecryptAjaxCall( String parm )
		{
			return parm;
		}

		protected void setAjaxCallMode( )
		{
			ajaxCallMode = true;
		}

		protected bool isAjaxCallMode( )
		{
			return ajaxCallMode;
		}

		protected void setAjaxEventMode( )
		{
			context.AjaxRequest = true;
			context.HttpContext.Response.ContentType = "application/json";
		}

		// An ajax call must carry the GX_SESSION_ID cookie that the page set, encrypted with this server's key.
		protected bool IsValidAjaxCall( bool insist )
		{
			return ! insist || Crypto.Decrypt64(context.GetCookie("GX_SESSION_ID"), Crypto.GetServerKey()).Length > 0;
		}

		// ?dyncall,name,p1,p2,...: the object GeneXus.Programs.name, its parameters typed as its execute's.
		protected void dyncall( String name )
		{
			Type type = GetType().Assembly.GetType("GeneXus.Programs." + name, true);
			GXHttpHandler handler = (GXHttpHandler)Activator.CreateInstance(type, new Object[] {context});
			ParameterInfo[] types = type.GetMethod("execute").GetParameters();
			Object[] values = new Object[types.Length];
			for ( int i = 0 ; i < types.Length ; i++ )
			{
				Type parmType = types[i].ParameterType.GetElementType() ?? types[i].ParameterType;
				String value = GetNextPar();
				values[i] = parmType == typeof(String) ? value : Convert.ChangeType(NumberUtil.Val(value, "."), parmType);
			}
			handler.setparameters(values);
			context.WriteHtmlText(handler.getresponse(""));
		}

		protected void enableOutput( )
		{
			context.OutputEnabled = true;
		}

		protected void disableOutput( )
		{
			context.OutputEnabled = false;
		}

		protected void flushBuffer( )
		{
			context.HttpContext.Response.Flush();
		}

		protected String cgiGet( String name )
		{
			return context.HttpContext.Request.Form[name] ?? "";
		}

		protected String formatLink( String link )
		{
			return link;
		}

		protected String UrlEncode( String value )
		{
			return HttpUtility.UrlEncode(value);
		}

		protected Object getParm( Object[] obj, int index )
		{
			return obj[index];
		}

		protected void AddStyleSheetFile( String file, String query )
		{
			context.WriteHtmlTextNl("<link rel=\"stylesheet\" type=\"text/css\" href=\"" + file + query + "\"/>");
		}

		protected void AddThemeStyleSheetFile( String kbPrefix, String file, String query )
		{
			AddStyleSheetFile(kbPrefix + file, query);
		}

		// Ajax parameters go in clear (see DecryptAjaxCall): no key is sent to the client.
		protected void SendAjaxEncryptionKey( )
		{
		}

		// The page holds no web components.
		protected void SendComponentObjects( )
		{
		}

		// Commands such as a redirect are carried out on the server (GxWebStd.gx_redirect) or in the ajax answer.
		protected void SendServerCommands( )
		{
		}

		protected void SendState( )
		{
			GxWebStd.gx_hidden_field(context, "GXState", new JavaScriptSerializer().Serialize(context.httpAjaxContext.Values));
		}
	}
}
