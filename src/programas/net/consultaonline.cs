/*
 * Serves the "Consulta On Line" web page, where a visitor enters an emitter RUT, a document type,
 * series, number, total amount and the first six characters of a security code to find one stored
 * electronic document. Each request runs webExecute: INITWEB takes the seven entry parameters,
 * PA3J2 prepares the cookie and the document-type combo, WS3J2 runs the Start event and reads
 * posted fields, then dispatches the posted event, and WE3J2 renders the page. On Enter, query 0
 * looks up the document; a hash prefix match stores three keys in the web session and redirects to
 * consultacomprobante.aspx. The seven parameters travel in the form's action URL and hidden
 * fields, so each postback restores them.
 */
using System;
using System.Web.SessionState;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Encryption;
using GeneXus.Http;
using GeneXus.Utils;
using GeneXus.WebControls;

namespace GeneXus.Programs {
	/// <summary>
	/// Session state is required because E113J2 writes the company id, creation date and header id
	/// into the web session before redirecting to the detail page.
	/// </summary>
	public class consultaonline : GXHttpHandler, IRequiresSessionState
	{
		/// <summary>
		/// Entry used when the page is requested directly: it builds its own context and loads the
		/// data stores, and IsMain = true makes cleanup close the connections at the end of the
		/// request.
		/// </summary>
		public consultaonline( )
		{
			context = new GeneXus.Application.GxContext() ;
			DataStoreUtil.LoadDataStores( context);
			dsCouldAPP = context.GetDataStore("CouldAPP");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			context.SetDefaultTheme("Classic");
		}

		/// <summary>
		/// Entry used when another object calls the page with its own context. IsMain = false, so
		/// cleanup leaves that shared context's connections open for the caller to close.
		/// </summary>
		public consultaonline( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			dsCouldAPP = context.GetDataStore("CouldAPP");
			dsDefault = context.GetDataStore("Default");
		}

		public void release( )
		{
		}

		/// <summary>
		/// Copies the seven ref arguments into the page fields, runs the whole request, then copies
		/// the fields back. Callers therefore see values the page changed, e.g. an EmpresaID of 0
		/// comes back as 1 because E133J2 replaces 0 with 1. The argument order matches the order
		/// in the form URL and in setWebReturnParms.
		/// </summary>
		public void execute( ref long aP0_EmpresaID ,
		                     ref long aP1_FEEmiRucEmisorPar ,
		                     ref short aP2_FEIDDocTipoCFEPar ,
		                     ref String aP3_FEIDDocSeriePar ,
		                     ref int aP4_FEIDDocNroPar ,
		                     ref decimal aP5_FETotMntTotalPar ,
		                     ref String aP6_FEHashPar )
		{
		   this.AV15EmpresaID = aP0_EmpresaID;
		   this.AV19FEEmiRucEmisorPar = aP1_FEEmiRucEmisorPar;
		   this.AV23FEIDDocTipoCFEPar = aP2_FEIDDocTipoCFEPar;
		   this.AV22FEIDDocSeriePar = aP3_FEIDDocSeriePar;
		   this.AV21FEIDDocNroPar = aP4_FEIDDocNroPar;
		   this.AV24FETotMntTotalPar = aP5_FETotMntTotalPar;
		   this.AV20FEHashPar = aP6_FEHashPar;
		   executePrivate();
		   aP0_EmpresaID=this.AV15EmpresaID;
		   aP1_FEEmiRucEmisorPar=this.AV19FEEmiRucEmisorPar;
		   aP2_FEIDDocTipoCFEPar=this.AV23FEIDDocTipoCFEPar;
		   aP3_FEIDDocSeriePar=this.AV22FEIDDocSeriePar;
		   aP4_FEIDDocNroPar=this.AV21FEIDDocNroPar;
		   aP5_FETotMntTotalPar=this.AV24FETotMntTotalPar;
		   aP6_FEHashPar=this.AV20FEHashPar;
		}

		/// <summary>
		/// nGotPars = 1 tells INITWEB that the parameters are already in the fields, so it must not
		/// read them again from the request URL.
		/// </summary>
		private void executePrivate( )
		{
			isStatic = false;
			nGotPars = 1;
			webExecute();
		}

		/// <summary>
		/// The combo must exist before PA3J2 fills it with items; webExecute and setparameters call
		/// this before initialize.
		/// </summary>
		protected override void createObjects( )
		{
			cmbavFeiddoctipocfe = new GXCombobox();
		}

		/// <summary>
		/// Reads the entry parameters from the URL only when nothing supplied them (nGotPars == 0).
		/// The first parameter is decrypted and checked for the two special call modes before being
		/// used as EmpresaID.
		/// </summary>
		protected void INITWEB( )
		{
			context.SetDefaultTheme("Classic");
			initialize_properties( );
			if ( nGotPars == 0 )
			{
				entryPointCalled = false;
				gxfirstwebparm = GetNextPar( );
				gxfirstwebparm_bkp = gxfirstwebparm;
				// The raw first parameter is kept in gxfirstwebparm_bkp so the plain-request
				// branch can restore it after the decryption attempt.
				gxfirstwebparm = DecryptAjaxCall( gxfirstwebparm);
				// "dyncall" requests are served entirely by dyncall and return here; webExecute
				// then skips rendering because the call mode is set.
				if ( ( StringUtil.StrCmp(gxfirstwebparm, "dyncall") == 0 ) )
				{
					setAjaxCallMode();
					if ( ! IsValidAjaxCall( true) )
					{
						GxWebError = 1;
						return  ;
					}
					dyncall( GetNextPar( ));
					return  ;
				}
				else if ( ( StringUtil.StrCmp(gxfirstwebparm, "gxajaxEvt") == 0 ) )
				{
					setAjaxEventMode();
					if ( ! IsValidAjaxCall( true) )
					{
						GxWebError = 1;
						return  ;
					}
					gxfirstwebparm = GetNextPar( );
				}
				else if ( ! IsValidAjaxCall( false) )
				{
					GxWebError = 1;
					return  ;
				}
				else
				{
					gxfirstwebparm = gxfirstwebparm_bkp;
				}
				if ( ! entryPointCalled )
				{
					// Parsing order must match the order RenderHtmlOpenForm writes into the form's
					// action URL. Example: values 1, 215000000012, 111, A, 123, 1500.00 and ab12cd
					// fill EmpresaID, RUC, type, series, number, total and hash in that order.
					AV15EmpresaID = (long)(NumberUtil.Val( gxfirstwebparm, "."));
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV15EmpresaID", StringUtil.LTrim( StringUtil.Str( (decimal)(AV15EmpresaID), 18, 0)));
					// When the first value is "viewer", the six remaining values are not read and
					// keep their current contents.
					if ( StringUtil.StrCmp(gxfirstwebparm, "viewer") != 0 )
					{
						AV19FEEmiRucEmisorPar = (long)(NumberUtil.Val( GetNextPar( ), "."));
						context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV19FEEmiRucEmisorPar", StringUtil.LTrim( StringUtil.Str( (decimal)(AV19FEEmiRucEmisorPar), 12, 0)));
						AV23FEIDDocTipoCFEPar = (short)(NumberUtil.Val( GetNextPar( ), "."));
						context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV23FEIDDocTipoCFEPar", StringUtil.LTrim( StringUtil.Str( (decimal)(AV23FEIDDocTipoCFEPar), 3, 0)));
						AV22FEIDDocSeriePar = GetNextPar( );
						context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV22FEIDDocSeriePar", AV22FEIDDocSeriePar);
						AV21FEIDDocNroPar = (int)(NumberUtil.Val( GetNextPar( ), "."));
						context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV21FEIDDocNroPar", StringUtil.LTrim( StringUtil.Str( (decimal)(AV21FEIDDocNroPar), 7, 0)));
						AV24FETotMntTotalPar = NumberUtil.Val( GetNextPar( ), ".");
						context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV24FETotMntTotalPar", StringUtil.LTrim( StringUtil.Str( AV24FETotMntTotalPar, 18, 2)));
						AV20FEHashPar = GetNextPar( );
						context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV20FEHashPar", AV20FEHashPar);
					}
				}
			}
		}

		/// <summary>
		/// Fixed request order: one-time setup, parameter intake, PA3J2, then WS3J2 (Start, read
		/// posted fields, run the event) and WE3J2 (load and render). Each later stage is skipped
		/// once INITWEB has switched to call mode or set GxWebError. cleanup runs at the end in
		/// every case.
		/// </summary>
		public override void webExecute( )
		{
			if ( initialized == 0 )
			{
				createObjects();
				initialize();
			}
			INITWEB( ) ;
			if ( ! isAjaxCallMode( ) )
			{
				PA3J2( ) ;
				if ( ( GxWebError == 0 ) && ! isAjaxCallMode( ) )
				{
					context.Gx_err = 0;
					WS3J2( ) ;
					if ( ! isAjaxCallMode( ) )
					{
						WE3J2( ) ;
					}
				}
				// Asynchronous requests get no HTML page. The reply is the accumulated JSON,
				// unless an event stored a redirect location in wjLoc, in which case redirect
				// commands are sent instead.
				if ( ( GxWebError == 0 ) && context.isAjaxRequest( ) )
				{
					enableOutput();
					if ( ! context.isAjaxRequest( ) )
					{
						context.GX_webresponse.AppendHeader("Cache-Control", "max-age=0");
					}
					if ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) )
					{
						context.GX_webresponse.AddString(context.getJSONResponse( ));
					}
					else
					{
						if ( context.isAjaxRequest( ) )
						{
							disableOutput();
						}
						RenderHtmlHeaders( ) ;
						context.Redirect( context.wjLoc );
						context.DispatchAjaxCommands( );
					}
				}
			}
			cleanup();
		}

		/// <summary>
		/// Writes the page's meta tags into the HTML head; WB3J0 and the redirect path both call
		/// it.
		/// </summary>
		protected void RenderHtmlHeaders( )
		{
			GxWebStd.gx_html_headers( context, 0, "", "",Form.Meta, Form.Metaequiv);
		}

		/// <summary>
		/// Starts the HTML document: title, an optional BASE tag, style sheets and scripts, then
		/// the body and the MAINFORM element. The script set depends on whether the client is a
		/// smart device; the calendar scripts are added for both.
		/// </summary>
		protected void RenderHtmlOpenForm( )
		{
			context.WriteHtmlText( "<title>") ;
			context.SendWebValue( "Consulta On Line") ;
			context.WriteHtmlTextNl( "</title>") ;
			// sDynURL is only filled by getresponse, so the BASE tag appears only when the page is
			// rendered in wrapped mode.
			if ( StringUtil.Len( sDynURL) > 0 )
			{
				context.WriteHtmlText( "<BASE href=\"") ;
				context.WriteHtmlText( sDynURL) ;
				context.WriteHtmlText( "\" />") ;
			}
			define_styles( ) ;
			if ( ! context.isSmartDevice( ) )
			{
				context.AddJavascriptSource("gxtimezone.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxgral.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxcfg.js", "?20226910572743");
			}
			else
			{
				context.AddJavascriptSource("gxtimezone.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxapiSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxfxSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxhtmlSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxtypesSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxpopupSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxfrmutlSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxgridSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("JavaScripTableSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("rijndaelSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxgralSD.js", "?"+context.GetBuildNumber( 80183));
				context.AddJavascriptSource("gxcfg.js", "?"+context.GetBuildNumber( 80183));
			}
			context.AddJavascriptSource("calendar.js", "?"+context.GetBuildNumber( 80183));
			context.AddJavascriptSource("calendar-setup.js", "?"+context.GetBuildNumber( 80183));
			context.AddJavascriptSource("calendar-es.js", "?"+context.GetBuildNumber( 80183));
			context.CloseHtmlHeader();
			FormProcess = " onkeyup=\"gx.evt.onkeyup(event)\" onkeypress=\"gx.evt.onkeypress(event,true,false)\" onkeydown=\"gx.evt.onkeypress(null,true,false)\"" ;
			context.WriteHtmlText( "<body") ;
			context.WriteHtmlText( " class=\"Form\"") ;
			context.WriteHtmlText( "  style=\"-moz-opacity:0;opacity:0;\"") ;
			context.WriteHtmlText( FormProcess+">") ;
			context.skipLines(1);
			// The action URL repeats the seven parameters, URL-encoded and comma-separated, so a
			// postback reaches INITWEB with the same values. Series and hash are right-trimmed,
			// and the total is written as an 18-wide number with 2 decimals.
			context.WriteHtmlTextNl( "<form id=\"MAINFORM\" onsubmit=\"try{return gx.csv.validForm()}catch(e){return true;}\" name=\"MAINFORM\" method=\"post\" class=\"Form\" novalidate action=\""+formatLink("consultaonline.aspx") + "?" + UrlEncode("" +AV15EmpresaID) + "," + UrlEncode("" +AV19FEEmiRucEmisorPar) + "," + UrlEncode("" +AV23FEIDDocTipoCFEPar) + "," + UrlEncode(StringUtil.RTrim(AV22FEIDDocSeriePar)) + "," + UrlEncode("" +AV21FEIDDocNroPar) + "," + UrlEncode(StringUtil.Str(AV24FETotMntTotalPar,18,2)) + "," + UrlEncode(StringUtil.RTrim(AV20FEHashPar)) +"\">") ;
			// These three hidden fields carry the fired event to EVT3J2; the Consultar button's
			// event text "EENTER." ends up in _EventName.
			GxWebStd.gx_hidden_field( context, "_EventName", "");
			GxWebStd.gx_hidden_field( context, "_EventGridId", "");
			GxWebStd.gx_hidden_field( context, "_EventRowId", "");
		}

		/// <summary>
		/// Closes the form. It first writes the seven parameters as hidden v* fields, which
		/// STRUP3J0 reads back on POST, and the focus control. The hidden fields must come before
		/// &lt;/form&gt; so they are posted with it.
		/// </summary>
		protected void RenderHtmlCloseForm3J2( )
		{
			// Numbers are written with NToC and the ',' separator argument; STRUP3J0 parses them
			// with CToN using the same ',' argument, so the value survives the round trip.
			GxWebStd.gx_hidden_field( context, "vEMPRESAID", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV15EmpresaID), 18, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "vFEEMIRUCEMISORPAR", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV19FEEmiRucEmisorPar), 12, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "vFEIDDOCTIPOCFEPAR", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV23FEIDDocTipoCFEPar), 3, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "vFEIDDOCSERIEPAR", StringUtil.RTrim( AV22FEIDDocSeriePar));
			GxWebStd.gx_hidden_field( context, "vFEIDDOCNROPAR", StringUtil.LTrim( StringUtil.NToC( (decimal)(AV21FEIDDocNroPar), 7, 0, ",", "")));
			GxWebStd.gx_hidden_field( context, "vFETOTMNTTOTALPAR", StringUtil.LTrim( StringUtil.NToC( AV24FETotMntTotalPar, 18, 2, ",", "")));
			GxWebStd.gx_hidden_field( context, "vFEHASHPAR", StringUtil.RTrim( AV20FEHashPar));
			GxWebStd.gx_hidden_field( context, "GX_FocusControl", GX_FocusControl);
			SendAjaxEncryptionKey();
			SendComponentObjects();
			SendServerCommands();
			SendState();
			context.WriteHtmlTextNl( "</form>") ;
			include_jscripts( ) ;
			context.WriteHtmlTextNl( "</body>") ;
			context.WriteHtmlTextNl( "</html>") ;
		}

		/// <summary>
		/// Renders the page body at most once per request. While wbLoad is false it writes the
		/// headers, the opening form and the tables. Otherwise the table methods run with false and
		/// write nothing, yet still reach wb_table2_70_3J2e, which sets wbLoad.
		/// </summary>
		protected void WB3J0( )
		{
			if ( context.isAjaxRequest( ) )
			{
				disableOutput();
			}
			if ( ! wbLoad )
			{
				RenderHtmlHeaders( ) ;
				RenderHtmlOpenForm( ) ;
				wb_table1_2_3J2( true) ;
			}
			else
			{
				wb_table1_2_3J2( false) ;
			}
		}

		/// <summary>
		/// Continuation after the outer table closes; it passes the same generate flag on to the
		/// empty second table.
		/// </summary>
		protected void wb_table1_2_3J2e( bool wbgen )
		{
			if ( wbgen )
			{
				wb_table2_70_3J2( true) ;
			}
			else
			{
				wb_table2_70_3J2( false) ;
			}
		}

		/// <summary>
		/// End of the rendering chain: table1, table3, table3e, table1e, table2, table2e. Setting
		/// wbLoad here stops a second WB3J0 call in the same request from writing the page again.
		/// </summary>
		protected void wb_table2_70_3J2e( bool wbgen )
		{
			if ( wbgen )
			{
			}
			wbLoad = true;
		}

		/// <summary>
		/// Resets per-request flags before anything else runs. Clearing wjLoc and nUserReturn
		/// ensures a redirect or return set by an earlier event does not suppress this request's
		/// processing. STRUP3J0 follows.
		/// </summary>
		protected void START3J2( )
		{
			wbLoad = false;
			wbEnd = 0;
			wbStart = 0;
			Form.Meta.addItem("generator", "GeneXus C# 10_2_5-80183", 0) ;
			Form.Meta.addItem("description", "Consulta On Line", 0) ;
			context.wjLoc = "";
			context.nUserReturn = 0;
			context.wbHandled = 0;
			if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
			{
			}
			wbErr = false;
			STRUP3J0( ) ;
		}

		/// <summary>
		/// Start and field reading must come before event dispatch, because EVT3J2 tests wbErr and
		/// the events use the values STRUP3J0 just read.
		/// </summary>
		protected void WS3J2( )
		{
			START3J2( ) ;
			EVT3J2( ) ;
		}

		/// <summary>
		/// Dispatches the posted event, but only for POST requests with no pending redirect, no
		/// user return and no field-read error. The first character of _EventName is the event
		/// kind; for kind "E" a trailing "." is removed to get the event name.
		/// </summary>
		protected void EVT3J2( )
		{
			if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
			{
				if ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) && ( context.nUserReturn != 1 ) )
				{
					if ( ! wbErr )
					{
						sEvt = cgiGet( "_EventName");
						EvtGridId = cgiGet( "_EventGridId");
						EvtRowId = cgiGet( "_EventRowId");
						if ( StringUtil.Len( sEvt) > 0 )
						{
							// Worked example: "EENTER." gives kind "E" and remainder "ENTER."; its
							// last character is ".", so it is trimmed to "ENTER" and routed to
							// E113J2.
							sEvtType = StringUtil.Left( sEvt, 1);
							sEvt = StringUtil.Right( sEvt, (short)(StringUtil.Len( sEvt)-1));
							if ( StringUtil.StrCmp(sEvtType, "E") == 0 )
							{
								sEvtType = StringUtil.Right( sEvt, 1);
								if ( StringUtil.StrCmp(sEvtType, ".") == 0 )
								{
									sEvt = StringUtil.Left( sEvt, (short)(StringUtil.Len( sEvt)-1));
									if ( StringUtil.StrCmp(sEvt, "RFR") == 0 )
									{
										context.wbHandled = 1;
										dynload_actions( ) ;
									}
									else if ( StringUtil.StrCmp(sEvt, "ENTER") == 0 )
									{
										context.wbHandled = 1;
										if ( ! wbErr )
										{
											// Rfr0gs is cleared right before the test, so E113J2
											// runs on every ENTER that reaches this point.
											Rfr0gs = false;
											if ( ! Rfr0gs )
											{
												E113J2 ();
											}
											dynload_actions( ) ;
										}
									}
									else if ( StringUtil.StrCmp(sEvt, "VFECHADIGITADA.ISVALID") == 0 )
									{
										context.wbHandled = 1;
										dynload_actions( ) ;
										E123J2 ();
									}
									else if ( StringUtil.StrCmp(sEvt, "START") == 0 )
									{
										context.wbHandled = 1;
										dynload_actions( ) ;
										E133J2 ();
									}
									else if ( StringUtil.StrCmp(sEvt, "LOAD") == 0 )
									{
										context.wbHandled = 1;
										dynload_actions( ) ;
										E143J2 ();
									}
									else if ( StringUtil.StrCmp(sEvt, "LSCR") == 0 )
									{
										context.wbHandled = 1;
										dynload_actions( ) ;
										dynload_actions( ) ;
									}
								}
							}
							// Any non-empty event name marks the request as handled, including
							// names that match none of the branches.
							context.wbHandled = 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs the Load stage and closes the form unless a redirect is pending. The redirect is
		/// checked a second time after Refresh because the Load stage can also set one; in that
		/// case the closing hidden fields are not written.
		/// </summary>
		protected void WE3J2( )
		{
			if ( ! GxWebStd.gx_redirect( context) )
			{
				Rfr0gs = true;
				Refresh( ) ;
				if ( ! GxWebStd.gx_redirect( context) )
				{
					RenderHtmlCloseForm3J2( ) ;
				}
			}
		}

		/// <summary>
		/// Runs once per instance (nDonePA). It ensures a GX_SESSION_ID cookie exists, decrypts it
		/// into GXKey and fills the document-type combo with its 40 codes.
		/// </summary>
		protected void PA3J2( )
		{
			if ( nDonePA == 0 )
			{
				// When the cookie is absent, one is created from the encryption key encrypted with
				// the server key, so the decrypt on the next line always has a cookie to read.
				if ( String.IsNullOrEmpty(StringUtil.RTrim( context.GetCookie( "GX_SESSION_ID"))) )
				{
					gxcookieaux = context.SetCookie( "GX_SESSION_ID", Crypto.Encrypt64( Crypto.GetEncryptionKey( ), Crypto.GetServerKey( )), "", (DateTime)(DateTime.MinValue), "", (short)(0));
				}
				GXKey = Crypto.Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
				cmbavFeiddoctipocfe.Name = "vFEIDDOCTIPOCFE";
				cmbavFeiddoctipocfe.WebTags = "";
				// Each item pairs a numeric code with its label. The 2xx codes repeat the 1xx
				// labels with a "(cont)" suffix; the posted combo value is parsed as a number into
				// AV10FEIDDocTipoCFE.
				cmbavFeiddoctipocfe.addItem("101", "Ticket", 0);
				cmbavFeiddoctipocfe.addItem("102", "NC Ticket", 0);
				cmbavFeiddoctipocfe.addItem("103", "ND Ticket", 0);
				cmbavFeiddoctipocfe.addItem("111", "Factura", 0);
				cmbavFeiddoctipocfe.addItem("112", "NC Factura", 0);
				cmbavFeiddoctipocfe.addItem("113", "ND Factura", 0);
				cmbavFeiddoctipocfe.addItem("121", "Factura Exportación", 0);
				cmbavFeiddoctipocfe.addItem("122", "NC Factura Exportación", 0);
				cmbavFeiddoctipocfe.addItem("123", "ND Factura Exportación", 0);
				cmbavFeiddoctipocfe.addItem("124", "Remito Exportación", 0);
				cmbavFeiddoctipocfe.addItem("131", "Ticket CA", 0);
				cmbavFeiddoctipocfe.addItem("132", "NC Ticket CA", 0);
				cmbavFeiddoctipocfe.addItem("133", "ND Ticket CA", 0);
				cmbavFeiddoctipocfe.addItem("141", "E-Factura CA", 0);
				cmbavFeiddoctipocfe.addItem("142", "NC E-Factura CA", 0);
				cmbavFeiddoctipocfe.addItem("143", "ND E-Factura CA", 0);
				cmbavFeiddoctipocfe.addItem("151", "E-Boleta", 0);
				cmbavFeiddoctipocfe.addItem("152", "NC E-Boleta", 0);
				cmbavFeiddoctipocfe.addItem("153", "ND E-Boleta", 0);
				cmbavFeiddoctipocfe.addItem("181", "Remito", 0);
				cmbavFeiddoctipocfe.addItem("182", "Resguardo", 0);
				cmbavFeiddoctipocfe.addItem("201", "Ticket (cont)", 0);
				cmbavFeiddoctipocfe.addItem("202", "NC Ticket (cont)", 0);
				cmbavFeiddoctipocfe.addItem("203", "ND Ticket (cont)", 0);
				cmbavFeiddoctipocfe.addItem("211", "Factura (cont)", 0);
				cmbavFeiddoctipocfe.addItem("212", "NC Factura (cont)", 0);
				cmbavFeiddoctipocfe.addItem("213", "ND Factura (cont)", 0);
				cmbavFeiddoctipocfe.addItem("221", "Factura Exportación (cont)", 0);
				cmbavFeiddoctipocfe.addItem("222", "NC Factura Exportación (cont)", 0);
				cmbavFeiddoctipocfe.addItem("223", "ND Factura Exportación (cont)", 0);
				cmbavFeiddoctipocfe.addItem("224", "Remito Exportación (cont)", 0);
				cmbavFeiddoctipocfe.addItem("231", "Ticke CA (Cont)", 0);
				cmbavFeiddoctipocfe.addItem("232", "NC eTicket CA (Cont)", 0);
				cmbavFeiddoctipocfe.addItem("233", "ND eTicket CA (Cont)", 0);
				cmbavFeiddoctipocfe.addItem("241", "E-Factura CA (Cont)", 0);
				cmbavFeiddoctipocfe.addItem("251", "E-Boleta (Cont)", 0);
				cmbavFeiddoctipocfe.addItem("252", "NC E-Boleta (Cont)", 0);
				cmbavFeiddoctipocfe.addItem("253", "ND E-Boleta (Cont)", 0);
				cmbavFeiddoctipocfe.addItem("281", "Remito (Cont)", 0);
				cmbavFeiddoctipocfe.addItem("282", "Resguardo (Cont)", 0);
				// Passes the current type through the combo's getValidValue and stores the numeric
				// result, so the value shown is one the combo reports as valid.
				if ( cmbavFeiddoctipocfe.ItemCount > 0 )
				{
					AV10FEIDDocTipoCFE = (short)(NumberUtil.Val( cmbavFeiddoctipocfe.getValidValue(StringUtil.Trim( StringUtil.Str( (decimal)(AV10FEIDDocTipoCFE), 3, 0))), "."));
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV10FEIDDocTipoCFE", StringUtil.LTrim( StringUtil.Str( (decimal)(AV10FEIDDocTipoCFE), 3, 0)));
				}
				// Focus goes to the date field only on full page loads; asynchronous replies leave
				// the focus alone.
				if ( ! context.isAjaxRequest( ) )
				{
					GX_FocusControl = edtavFechadigitada_Internalname;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "GX_FocusControl", GX_FocusControl);
				}
				nDonePA = 1;
			}
		}

		protected void dynload_actions( )
		{
		}

		protected void Refresh( )
		{
			RF3J2( ) ;
		}

		/// <summary>
		/// Load stage: runs the Load event and renders, unless an earlier step already set a
		/// redirect or a user return.
		/// </summary>
		protected void RF3J2( )
		{
			if ( String.IsNullOrEmpty(StringUtil.RTrim( context.wjLoc)) && ( context.nUserReturn != 1 ) )
			{
				E143J2 ();
				WB3J0( ) ;
			}
		}

		/// <summary>
		/// Runs the Start event on every request before reading posted values, so on POST the form
		/// fields overwrite what E133J2 copied from the parameters. wbGlbDoneStart is 0 during
		/// E133J2 and 1 after it.
		/// </summary>
		protected void STRUP3J0( )
		{
			context.Gx_err = 0;
			context.wbGlbDoneStart = 0;
			E133J2 ();
			context.wbGlbDoneStart = 1;
			if ( StringUtil.StrCmp(context.GetRequestMethod( ), "POST") == 0 )
			{
				/* Read variables values. */
				AV17EmpresaLogo = cgiGet( imgavEmpresalogo_Internalname);
				// VCDate returning 0 marks an invalid date. The error is queued against
				// vFECHADIGITADA, focus moves there and wbErr is set, which makes EVT3J2 skip the
				// Enter event. The date becomes DateTime.MinValue.
				if ( context.localUtil.VCDate( cgiGet( edtavFechadigitada_Internalname), 2) == 0 )
				{
					GX_msglist.addItem(context.GetMessage( "GXM_faildate", new Object[] {"fechadigitada"}), 1, "vFECHADIGITADA");
					GX_FocusControl = edtavFechadigitada_Internalname;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "GX_FocusControl", GX_FocusControl);
					wbErr = true;
					AV25fechadigitada = DateTime.MinValue;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV25fechadigitada", context.localUtil.Format(AV25fechadigitada, "99/99/99"));
				}
				else
				{
					AV25fechadigitada = context.localUtil.CToD( cgiGet( edtavFechadigitada_Internalname), 2);
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV25fechadigitada", context.localUtil.Format(AV25fechadigitada, "99/99/99"));
				}
				// The RUT must parse to 0 through 999999999999 (12 digits). Outside that range,
				// e.g. a negative value, it becomes 0 and wbErr is set.
				if ( ! ( ( context.localUtil.CToN( cgiGet( edtavFeemirucemisor_Internalname), ",", ".") >= Convert.ToDecimal( 0 )) && ( context.localUtil.CToN( cgiGet( edtavFeemirucemisor_Internalname), ",", ".") <= Convert.ToDecimal( 999999999999L )) ) )
				{
					GX_msglist.addItem(context.GetMessage( "GXM_badnum", ""), 1, "vFEEMIRUCEMISOR");
					GX_FocusControl = edtavFeemirucemisor_Internalname;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "GX_FocusControl", GX_FocusControl);
					wbErr = true;
					AV8FEEmiRucEmisor = 0;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV8FEEmiRucEmisor", StringUtil.LTrim( StringUtil.Str( (decimal)(AV8FEEmiRucEmisor), 12, 0)));
				}
				else
				{
					AV8FEEmiRucEmisor = (long)(context.localUtil.CToN( cgiGet( edtavFeemirucemisor_Internalname), ",", "."));
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV8FEEmiRucEmisor", StringUtil.LTrim( StringUtil.Str( (decimal)(AV8FEEmiRucEmisor), 12, 0)));
				}
				// The combo value is taken as posted and converted with NumberUtil.Val; no range
				// check is made here.
				cmbavFeiddoctipocfe.CurrentValue = cgiGet( cmbavFeiddoctipocfe_Internalname);
				AV10FEIDDocTipoCFE = (short)(NumberUtil.Val( cgiGet( cmbavFeiddoctipocfe_Internalname), "."));
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV10FEIDDocTipoCFE", StringUtil.LTrim( StringUtil.Str( (decimal)(AV10FEIDDocTipoCFE), 3, 0)));
				AV11FEIDDocSerie = cgiGet( edtavFeiddocserie_Internalname);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV11FEIDDocSerie", AV11FEIDDocSerie);
				// The document number must fall within 0 through 9999999 (7 digits). A posted "-5"
				// produces GXM_badnum, sets AV12FEIDDocNro to 0 and blocks the Enter event through
				// wbErr.
				if ( ! ( ( context.localUtil.CToN( cgiGet( edtavFeiddocnro_Internalname), ",", ".") >= Convert.ToDecimal( 0 )) && ( context.localUtil.CToN( cgiGet( edtavFeiddocnro_Internalname), ",", ".") <= Convert.ToDecimal( 9999999 )) ) )
				{
					GX_msglist.addItem(context.GetMessage( "GXM_badnum", ""), 1, "vFEIDDOCNRO");
					GX_FocusControl = edtavFeiddocnro_Internalname;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "GX_FocusControl", GX_FocusControl);
					wbErr = true;
					AV12FEIDDocNro = 0;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV12FEIDDocNro", StringUtil.LTrim( StringUtil.Str( (decimal)(AV12FEIDDocNro), 7, 0)));
				}
				else
				{
					AV12FEIDDocNro = (int)(context.localUtil.CToN( cgiGet( edtavFeiddocnro_Internalname), ",", "."));
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV12FEIDDocNro", StringUtil.LTrim( StringUtil.Str( (decimal)(AV12FEIDDocNro), 7, 0)));
				}
				// The total accepts 0 through 999999999999999.99, i.e. 15 integer digits and 2
				// decimals, matching the 18-wide format used elsewhere.
				if ( ! ( ( context.localUtil.CToN( cgiGet( edtavFetotmnttotal_Internalname), ",", ".") >= Convert.ToDecimal( 0 )) && ( context.localUtil.CToN( cgiGet( edtavFetotmnttotal_Internalname), ",", ".") <= Convert.ToDecimal( 999999999999999.99m )) ) )
				{
					GX_msglist.addItem(context.GetMessage( "GXM_badnum", ""), 1, "vFETOTMNTTOTAL");
					GX_FocusControl = edtavFetotmnttotal_Internalname;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "GX_FocusControl", GX_FocusControl);
					wbErr = true;
					AV13FETotMntTotal = 0;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV13FETotMntTotal", StringUtil.LTrim( StringUtil.Str( AV13FETotMntTotal, 18, 2)));
				}
				else
				{
					AV13FETotMntTotal = context.localUtil.CToN( cgiGet( edtavFetotmnttotal_Internalname), ",", ".");
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV13FETotMntTotal", StringUtil.LTrim( StringUtil.Str( AV13FETotMntTotal, 18, 2)));
				}
				AV14FEHash = cgiGet( edtavFehash_Internalname);
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV14FEHash", AV14FEHash);
				/* Read saved values. */
				AV15EmpresaID = (long)(context.localUtil.CToN( cgiGet( "vEMPRESAID"), ",", "."));
				AV19FEEmiRucEmisorPar = (long)(context.localUtil.CToN( cgiGet( "vFEEMIRUCEMISORPAR"), ",", "."));
				AV23FEIDDocTipoCFEPar = (short)(context.localUtil.CToN( cgiGet( "vFEIDDOCTIPOCFEPAR"), ",", "."));
				AV22FEIDDocSeriePar = cgiGet( "vFEIDDOCSERIEPAR");
				AV21FEIDDocNroPar = (int)(context.localUtil.CToN( cgiGet( "vFEIDDOCNROPAR"), ",", "."));
				AV24FETotMntTotalPar = context.localUtil.CToN( cgiGet( "vFETOTMNTTOTALPAR"), ",", ".");
				AV20FEHashPar = cgiGet( "vFEHASHPAR");
				GXKey = Crypto.Decrypt64( context.GetCookie( "GX_SESSION_ID"), Crypto.GetServerKey( ));
			}
			else
			{
				dynload_actions( ) ;
			}
		}

		/// <summary>
		/// Public wrapper that runs the Enter event and stops when the event asked to return.
		/// </summary>
		public void GXEnter( )
		{
			/* Execute user event: Enter */
			E113J2 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Enter event: validates the entered data against stored documents. A date before
		/// AV26fechaInicioNuestra sends the user back to the previous system's URL with the seven
		/// parameters. Otherwise query 0 is run and every returned row is checked against the
		/// entered security code.
		/// </summary>
		protected void E113J2( )
		{
			/* Enter Routine */
			if ( AV25fechadigitada < AV26fechaInicioNuestra )
			{
				context.wjLoc = formatLink(AV28URLAnterior) ;
				context.wjLocDisableFrm = 0;
				context.setWebReturnParms(new Object[] {(long)AV15EmpresaID,(long)AV19FEEmiRucEmisorPar,(short)AV23FEIDDocTipoCFEPar,(String)AV22FEIDDocSeriePar,(int)AV21FEIDDocNroPar,(decimal)AV24FETotMntTotalPar,(String)AV20FEHashPar});
				context.wjLocDisableFrm = 1;
				// nUserReturn = 1 makes RF3J2 and EVT3J2 skip further work, so the page is not
				// rendered over the redirect.
				context.nUserReturn = 1;
				returnInSub = true;
				if (true) return;
			}
			// AV31GXLvl6 stays 0 unless at least one row comes back; it decides whether
			// "Comprobante incorrecto" is shown.
			AV31GXLvl6 = 0;
			/* Using cursor H003J2 */
			pr_default.execute(0, new Object[] {AV15EmpresaID, AV10FEIDDocTipoCFE, AV11FEIDDocSerie, AV12FEIDDocNro, AV8FEEmiRucEmisor, AV13FETotMntTotal});
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1EmpresaId = H003J2_A1EmpresaId[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A1EmpresaId", StringUtil.LTrim( StringUtil.Str( (decimal)(A1EmpresaId), 18, 0)));
				A14FEEMIRUCEmisor = H003J2_A14FEEMIRUCEmisor[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A14FEEMIRUCEmisor", StringUtil.LTrim( StringUtil.Str( (decimal)(A14FEEMIRUCEmisor), 12, 0)));
				n14FEEMIRUCEmisor = H003J2_n14FEEMIRUCEmisor[0];
				A4FEIDDocTipoCFE = H003J2_A4FEIDDocTipoCFE[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A4FEIDDocTipoCFE", StringUtil.LTrim( StringUtil.Str( (decimal)(A4FEIDDocTipoCFE), 3, 0)));
				n4FEIDDocTipoCFE = H003J2_n4FEIDDocTipoCFE[0];
				A5FEIDDocSerie = H003J2_A5FEIDDocSerie[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A5FEIDDocSerie", A5FEIDDocSerie);
				n5FEIDDocSerie = H003J2_n5FEIDDocSerie[0];
				A6FEIDDocNro = H003J2_A6FEIDDocNro[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A6FEIDDocNro", StringUtil.LTrim( StringUtil.Str( (decimal)(A6FEIDDocNro), 7, 0)));
				n6FEIDDocNro = H003J2_n6FEIDDocNro[0];
				A55FETOTMntPagar = H003J2_A55FETOTMntPagar[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A55FETOTMntPagar", StringUtil.LTrim( StringUtil.Str( A55FETOTMntPagar, 18, 2)));
				n55FETOTMntPagar = H003J2_n55FETOTMntPagar[0];
				A231FEHash = H003J2_A231FEHash[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A231FEHash", A231FEHash);
				n231FEHash = H003J2_n231FEHash[0];
				A2FEFechaAlta = H003J2_A2FEFechaAlta[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A2FEFechaAlta", context.localUtil.Format(A2FEFechaAlta, "99/99/99"));
				A3FECabId = H003J2_A3FECabId[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A3FECabId", StringUtil.LTrim( StringUtil.Str( (decimal)(A3FECabId), 15, 0)));
				AV31GXLvl6 = 1;
				// Only the first six characters are compared, using 1-based Substring. Example:
				// stored "A1B2C3D4E5" and typed "A1B2C3" match; typed "A1B2C4" adds "Cod. de
				// seguridad incorrecto". The input field is also 6 characters wide.
				if ( StringUtil.StrCmp( StringUtil.Substring( A231FEHash, 1, 6), StringUtil.Substring( AV14FEHash, 1, 6)) == 0 )
				{
					// The detail page gets its key through these three session entries; the
					// creation date is stored with DToC in format 2 using '/' separators.
					AV18websession.Set("EMPRESAID", StringUtil.Str( (decimal)(A1EmpresaId), 18, 0));
					AV18websession.Set("FEFECHAALTA", context.localUtil.DToC( A2FEFechaAlta, 2, "/"));
					AV18websession.Set("FECABID", StringUtil.Str( (decimal)(A3FECabId), 15, 0));
					context.wjLoc = formatLink("consultacomprobante.aspx") ;
					context.wjLocDisableFrm = 1;
				}
				else
				{
					GX_msglist.addItem("Cod. de seguridad incorrecto");
				}
				// Rows are processed one after another without stopping, so a match on any row
				// sets the redirect and each non-matching row adds its own message.
				pr_default.readNext(0);
			}
			pr_default.close(0);
			if ( AV31GXLvl6 == 0 )
			{
				GX_msglist.addItem("Comprobante incorrecto");
			}
		}

		/// <summary>
		/// Runs when the date field validates. It applies the same cutoff test as the Enter event,
		/// so an early date redirects before the user presses Consultar.
		/// </summary>
		protected void E123J2( )
		{
			/* 'VFECHADIGITADA.ISVALID' Routine */
			if ( AV25fechadigitada < AV26fechaInicioNuestra )
			{
				context.wjLoc = formatLink(AV28URLAnterior) ;
				context.wjLocDisableFrm = 0;
				context.setWebReturnParms(new Object[] {(long)AV15EmpresaID,(long)AV19FEEmiRucEmisorPar,(short)AV23FEIDDocTipoCFEPar,(String)AV22FEIDDocSeriePar,(int)AV21FEIDDocNroPar,(decimal)AV24FETotMntTotalPar,(String)AV20FEHashPar});
				context.wjLocDisableFrm = 1;
				context.nUserReturn = 1;
				returnInSub = true;
				if (true) return;
			}
		}

		/// <summary>
		/// Wrapper that runs the Start event and stops if that event requested a return.
		/// </summary>
		protected void GXStart( )
		{
			/* Execute user event: Start */
			E133J2 ();
			if (returnInSub) return;
		}

		/// <summary>
		/// Start event: defaults EmpresaID 0 to 1 and hides the date field unless the company has a
		/// URL_ANTERIOR parameter. It loads the company logo and RUT from query 1, then copies the
		/// incoming parameters into the form fields.
		/// </summary>
		protected void E133J2( )
		{
			/* Start Routine */
			if ( 0 == AV15EmpresaID )
			{
				AV15EmpresaID = 1;
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV15EmpresaID", StringUtil.LTrim( StringUtil.Str( (decimal)(AV15EmpresaID), 18, 0)));
			}
			edtavFechadigitada_Visible = 0;
			context.httpAjaxContext.ajax_rsp_assign_prop("", false, edtavFechadigitada_Internalname, "Visible", StringUtil.LTrim( StringUtil.Str( (decimal)(edtavFechadigitada_Visible), 5, 0)));
			lblTextblock9_Visible = 0;
			context.httpAjaxContext.ajax_rsp_assign_prop("", false, lblTextblock9_Internalname, "Visible", StringUtil.LTrim( StringUtil.Str( (decimal)(lblTextblock9_Visible), 5, 0)));
			// URL_ANTERIOR is read through prcgetempresaparm for the current company; an empty,
			// all-blank value leaves the date field hidden and AV26fechaInicioNuestra unset.
			new prcgetempresaparm(context ).execute(  AV15EmpresaID,  "URL_ANTERIOR", out  AV28URLAnterior) ;
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV15EmpresaID", StringUtil.LTrim( StringUtil.Str( (decimal)(AV15EmpresaID), 18, 0)));
			if ( StringUtil.StrCmp(StringUtil.Trim( AV28URLAnterior), "") != 0 )
			{
				// GXt_char1 is a temporary for the out argument: it receives the stored
				// FECHA_FIN_ANTERIOR text, which is then copied into AV27StrfechaInicioNuestra.
				GXt_char1 = AV27StrfechaInicioNuestra;
				new prcgetempresaparm(context ).execute(  AV15EmpresaID,  "FECHA_FIN_ANTERIOR", out  GXt_char1) ;
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV15EmpresaID", StringUtil.LTrim( StringUtil.Str( (decimal)(AV15EmpresaID), 18, 0)));
				AV27StrfechaInicioNuestra = GXt_char1;
				// The cutoff is the day after the stored end date. For an end date D, typing D
				// redirects to the previous system, while D plus one day stays on this page.
				AV26fechaInicioNuestra = context.localUtil.CToD( AV27StrfechaInicioNuestra, 2);
				AV26fechaInicioNuestra = DateTimeUtil.DAdd( AV26fechaInicioNuestra, 1);
				edtavFechadigitada_Visible = 1;
				context.httpAjaxContext.ajax_rsp_assign_prop("", false, edtavFechadigitada_Internalname, "Visible", StringUtil.LTrim( StringUtil.Str( (decimal)(edtavFechadigitada_Visible), 5, 0)));
				lblTextblock9_Visible = 1;
				context.httpAjaxContext.ajax_rsp_assign_prop("", false, lblTextblock9_Internalname, "Visible", StringUtil.LTrim( StringUtil.Str( (decimal)(lblTextblock9_Visible), 5, 0)));
				GX_FocusControl = edtavFechadigitada_Internalname;
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "GX_FocusControl", GX_FocusControl);
			}
			lblLinea1_Caption = "<hr COLOR=#006599>";
			context.httpAjaxContext.ajax_rsp_assign_prop("", false, lblLinea1_Internalname, "Caption", lblLinea1_Caption);
			lblLinea2_Caption = "<hr COLOR=#006599>";
			context.httpAjaxContext.ajax_rsp_assign_prop("", false, lblLinea2_Internalname, "Caption", lblLinea2_Caption);
			/* Using cursor H003J3 */
			pr_default.execute(1, new Object[] {AV15EmpresaID});
			while ( (pr_default.getStatus(1) != 101) )
			{
				A1EmpresaId = H003J3_A1EmpresaId[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A1EmpresaId", StringUtil.LTrim( StringUtil.Str( (decimal)(A1EmpresaId), 18, 0)));
				A40000EmpresaLogo_GXI = H003J3_A40000EmpresaLogo_GXI[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A40000EmpresaLogo_GXI", A40000EmpresaLogo_GXI);
				n40000EmpresaLogo_GXI = H003J3_n40000EmpresaLogo_GXI[0];
				A169EmpresaRUC = H003J3_A169EmpresaRUC[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A169EmpresaRUC", StringUtil.LTrim( StringUtil.Str( (decimal)(A169EmpresaRUC), 12, 0)));
				A333EmpresaLogo = H003J3_A333EmpresaLogo[0];
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "A333EmpresaLogo", A333EmpresaLogo);
				n333EmpresaLogo = H003J3_n333EmpresaLogo[0];
				AV17EmpresaLogo = A333EmpresaLogo;
				// The logo property is sent twice because its value depends on
				// AV33Empresalogo_GXI. The second send, after AV33Empresalogo_GXI is updated,
				// carries the final choice: the stored path when AV17EmpresaLogo is non-empty,
				// otherwise the GXI URL.
				context.httpAjaxContext.ajax_rsp_assign_prop("", false, imgavEmpresalogo_Internalname, "Bitmap", (String.IsNullOrEmpty(StringUtil.RTrim( AV17EmpresaLogo)) ? AV33Empresalogo_GXI : context.convertURL( context.PathToRelativeUrl( AV17EmpresaLogo))));
				AV33Empresalogo_GXI = A40000EmpresaLogo_GXI;
				context.httpAjaxContext.ajax_rsp_assign_prop("", false, imgavEmpresalogo_Internalname, "Bitmap", (String.IsNullOrEmpty(StringUtil.RTrim( AV17EmpresaLogo)) ? AV33Empresalogo_GXI : context.convertURL( context.PathToRelativeUrl( AV17EmpresaLogo))));
				// With no RUT parameter (0) the form shows the company's own RUT; a non-zero
				// parameter is applied after the loop and wins.
				if ( AV19FEEmiRucEmisorPar == 0 )
				{
					AV8FEEmiRucEmisor = A169EmpresaRUC;
					context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV8FEEmiRucEmisor", StringUtil.LTrim( StringUtil.Str( (decimal)(AV8FEEmiRucEmisor), 12, 0)));
				}
				/* Only the first record is used. */
				break;
			}
			pr_default.close(1);
			if ( AV19FEEmiRucEmisorPar != 0 )
			{
				AV8FEEmiRucEmisor = AV19FEEmiRucEmisorPar;
				context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV8FEEmiRucEmisor", StringUtil.LTrim( StringUtil.Str( (decimal)(AV8FEEmiRucEmisor), 12, 0)));
			}
			// These copies make the URL or call parameters the initial form values; on POST,
			// STRUP3J0 then overwrites them with the posted fields.
			AV14FEHash = AV20FEHashPar;
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV14FEHash", AV14FEHash);
			AV12FEIDDocNro = AV21FEIDDocNroPar;
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV12FEIDDocNro", StringUtil.LTrim( StringUtil.Str( (decimal)(AV12FEIDDocNro), 7, 0)));
			AV11FEIDDocSerie = AV22FEIDDocSeriePar;
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV11FEIDDocSerie", AV11FEIDDocSerie);
			AV10FEIDDocTipoCFE = AV23FEIDDocTipoCFEPar;
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV10FEIDDocTipoCFE", StringUtil.LTrim( StringUtil.Str( (decimal)(AV10FEIDDocTipoCFE), 3, 0)));
			AV13FETotMntTotal = AV24FETotMntTotalPar;
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV13FETotMntTotal", StringUtil.LTrim( StringUtil.Str( AV13FETotMntTotal, 18, 2)));
		}

		protected void nextLoad( )
		{
		}

		protected void E143J2( )
		{
			/* Load Routine */
		}

		/// <summary>
		/// Writes the second table: one row with two empty cells, then continues to
		/// wb_table2_70_3J2e.
		/// </summary>
		protected void wb_table2_70_3J2( bool wbgen )
		{
			if ( wbgen )
			{
				/* Table start */
				sStyleString = "";
				GxWebStd.gx_table_start( context, tblTable2_Internalname, tblTable2_Internalname, "", "Table", 0, "", "", 1, 2, sStyleString, "", 0);
				context.WriteHtmlText( "<tbody>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td>") ;
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "</tbody>") ;
				/* End of table */
				context.WriteHtmlText( "</table>") ;
				wb_table2_70_3J2e( true) ;
			}
			else
			{
				wb_table2_70_3J2e( false) ;
			}
		}

		/// <summary>
		/// Writes the outer 350-pixel centered table: the logo row and the first separator label,
		/// then opens the cell that holds the input table. That cell is closed in
		/// wb_table3_11_3J2e.
		/// </summary>
		protected void wb_table1_2_3J2( bool wbgen )
		{
			if ( wbgen )
			{
				/* Table start */
				sStyleString = "";
				sStyleString = sStyleString + " width: " + StringUtil.LTrim( StringUtil.Str( (decimal)(350), 10, 0)) + "px;";
				GxWebStd.gx_table_start( context, tblTable3_Internalname, tblTable3_Internalname, "", "Table", 0, "center", "", 1, 2, sStyleString, "", 0);
				context.WriteHtmlText( "<tbody>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td data-align=\"center\"  style=\"text-align:-khtml-center;text-align:-moz-center;text-align:-webkit-center;height:100px\">") ;
				context.WriteHtmlText( "<p>") ;
				/* Static Bitmap Variable */
				GxWebStd.gx_hidden_field( context, imgavEmpresalogo_Internalname, AV17EmpresaLogo);
				ClassString = "ImageAttribute";
				StyleString = "";
				// IsBlob is false only when AV17EmpresaLogo is empty and AV33Empresalogo_GXI is
				// not. In that case the bitmap points at the GXI URL instead of a stored path.
				AV17EmpresaLogo_IsBlob = (bool)((String.IsNullOrEmpty(StringUtil.RTrim( AV17EmpresaLogo))&&String.IsNullOrEmpty(StringUtil.RTrim( AV33Empresalogo_GXI)))||!String.IsNullOrEmpty(StringUtil.RTrim( AV17EmpresaLogo)));
				GxWebStd.gx_bitmap( context, imgavEmpresalogo_Internalname, (String.IsNullOrEmpty(StringUtil.RTrim( AV17EmpresaLogo)) ? AV33Empresalogo_GXI : context.PathToRelativeUrl( AV17EmpresaLogo)), "", "", "", context.GetTheme( ), 1, 0, "", "", 1, 1, 349, "px", 185, "px", 0, 0, 0, "", "", StyleString, ClassString, "", "", "", "''", "", 1, AV17EmpresaLogo_IsBlob, false, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</p>") ;
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "";
				GxWebStd.gx_label_ctrl( context, lblLinea1_Internalname, lblLinea1_Caption, "", "", lblLinea1_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 1, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td data-align=\"center\"  style=\"text-align:-khtml-center;text-align:-moz-center;text-align:-webkit-center;height:100px\">") ;
				wb_table3_11_3J2( true) ;
			}
			else
			{
				wb_table3_11_3J2( false) ;
			}
		}

		/// <summary>
		/// Closes the input table's cell, adds three padding rows, ends the outer table and hands
		/// off to wb_table1_2_3J2e.
		/// </summary>
		protected void wb_table3_11_3J2e( bool wbgen )
		{
			if ( wbgen )
			{
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td data-align=\"right\"  style=\"text-align:-khtml-right;text-align:-moz-right;text-align:-webkit-right\">") ;
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "</tbody>") ;
				/* End of table */
				context.WriteHtmlText( "</table>") ;
				wb_table1_2_3J2e( true) ;
			}
			else
			{
				wb_table1_2_3J2e( false) ;
			}
		}

		/// <summary>
		/// Writes the input table: the optional date field, then RUT, type combo, series, number,
		/// total and security code fields, the message list, the second separator, and the
		/// Consultar button.
		/// </summary>
		protected void wb_table3_11_3J2( bool wbgen )
		{
			if ( wbgen )
			{
				/* Table start */
				sStyleString = "";
				GxWebStd.gx_table_start( context, tblTable1_Internalname, tblTable1_Internalname, "", "Table", 0, "left", "", 1, 2, sStyleString, "", 0);
				context.WriteHtmlText( "<tbody>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td colspan=\"2\" >") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "";
				GxWebStd.gx_label_ctrl( context, lblTextblock9_Internalname, "Es importante poner la fecha del comprobante:", "", "", lblTextblock9_Jsonclick, "", StyleString, ClassString, 0, "", lblTextblock9_Visible, 1, 0, "HLP_ConsultaOnLine.htm");
				/* Single line edit */
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 15,'',false,'',0)\"";
				ClassString = "Attribute";
				StyleString = "";
				context.WriteHtmlText( "<div id=\""+edtavFechadigitada_Internalname+"_dp_container\" class=\"dp_container\" style=\"white-space:nowrap;display:inline;\">") ;
				// Date field, 8 characters wide. The client validates it as a DMY date on blur;
				// its visibility follows edtavFechadigitada_Visible set in E133J2.
				GxWebStd.gx_single_line_edit( context, edtavFechadigitada_Internalname, context.localUtil.Format(AV25fechadigitada, "99/99/99"), context.localUtil.Format( AV25fechadigitada, "99/99/99"), TempTags+" onchange=\"gx.evt.onchange(this)\"  onblur=\"gx.date.valid_date(this, 8,'DMY',0,24,'spa',false,0);;gx.evt.onblur(15);\"", "", "", "", "", "", edtavFechadigitada_Jsonclick, 0, ClassString, StyleString, "", edtavFechadigitada_Visible, 1, 0, "text", "", 8, "chr", 1, "row", 8, 0, 0, 0, 1, -1, 0, true, "", "right", "HLP_ConsultaOnLine.htm");
				// The calendar trigger image is shown only when the date field itself is visible.
				GxWebStd.gx_bitmap( context, edtavFechadigitada_Internalname+"_dp_trigger", context.GetImagePath( "61b9b5d3-dff6-4d59-9b00-da61bc2cbe93", "", context.GetTheme( )), "", "", "", "", ((edtavFechadigitada_Visible==0) ? 0 : 1), 0, "Date selector", "Date selector", 0, 1, 0, "", 0, "", 0, 0, 0, "", "", "cursor: pointer;vertical-align:text-bottom", "", "", "", "", "", "", 1, false, false, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlTextNl( "</div>") ;
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td colspan=\"2\" >") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "font-family:'Microsoft Sans Serif'; font-size:9.0pt; font-weight:bold; font-style:normal;";
				GxWebStd.gx_label_ctrl( context, lblTextblock1_Internalname, "Consulte aquí su comprobante", "", "", lblTextblock1_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 0, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "";
				GxWebStd.gx_label_ctrl( context, lblTextblock2_Internalname, "RUT:", "", "", lblTextblock2_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 0, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td>") ;
				/* Single line edit */
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 23,'',false,'',0)\"";
				ClassString = "Attribute";
				StyleString = "";
				// Field widths match the server range checks in STRUP3J0: 12 for the RUT here, 7
				// for the number and 18 for the total below.
				GxWebStd.gx_single_line_edit( context, edtavFeemirucemisor_Internalname, StringUtil.LTrim( StringUtil.NToC( (decimal)(AV8FEEmiRucEmisor), 12, 0, ",", "")), StringUtil.LTrim( context.localUtil.Format( (decimal)(AV8FEEmiRucEmisor), "ZZZZZZZZZZZ9")), TempTags+" onchange=\"gx.evt.onchange(this)\"  onblur=\"gx.num.valid_integer( this,'.');;gx.evt.onblur(23);\"", "", "", "", "", "", edtavFeemirucemisor_Jsonclick, 0, ClassString, StyleString, "", 1, 1, 0, "text", "", 12, "chr", 1, "row", 12, 0, 0, 0, 1, -1, 0, true, "", "right", "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "";
				GxWebStd.gx_label_ctrl( context, lblTextblock3_Internalname, "Tipo de Documento:", "", "", lblTextblock3_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 0, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td>") ;
				/* ComboBox */
				ClassString = "Attribute";
				StyleString = "";
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 28,'',false,'',0)\"";
				GxWebStd.gx_combobox_ctrl1( context, cmbavFeiddoctipocfe, cmbavFeiddoctipocfe_Internalname, StringUtil.Trim( StringUtil.Str( (decimal)(AV10FEIDDocTipoCFE), 3, 0)), 1, cmbavFeiddoctipocfe_Jsonclick, 0, "", "int", "", 1, 1, 0, 0, 3, "chr", 0, "", StyleString, ClassString, TempTags+" onchange=\"gx.evt.onchange(this)\"  onblur=\";gx.evt.onblur(28);\"", "", true, "HLP_ConsultaOnLine.htm");
				// CurrentValue is set after the control is written, and the combo's values are
				// then sent as a property so asynchronous replies also refresh the list.
				cmbavFeiddoctipocfe.CurrentValue = StringUtil.Trim( StringUtil.Str( (decimal)(AV10FEIDDocTipoCFE), 3, 0));
				context.httpAjaxContext.ajax_rsp_assign_prop("", false, cmbavFeiddoctipocfe_Internalname, "Values", cmbavFeiddoctipocfe.ToJavascriptSource());
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "";
				GxWebStd.gx_label_ctrl( context, lblTextblock4_Internalname, "Serie:", "", "", lblTextblock4_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 0, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td>") ;
				/* Single line edit */
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 34,'',false,'',0)\"";
				ClassString = "Attribute";
				StyleString = "";
				GxWebStd.gx_single_line_edit( context, edtavFeiddocserie_Internalname, StringUtil.RTrim( AV11FEIDDocSerie), StringUtil.RTrim( context.localUtil.Format( AV11FEIDDocSerie, "")), TempTags+" onchange=\"gx.evt.onchange(this)\"  onblur=\";gx.evt.onblur(34);\"", "", "", "", "", "", edtavFeiddocserie_Jsonclick, 0, ClassString, StyleString, "", 1, 1, 0, "text", "", 2, "chr", 1, "row", 2, 0, 0, 0, 1, -1, -1, true, "", "left", "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "";
				GxWebStd.gx_label_ctrl( context, lblTextblock5_Internalname, "Número:", "", "", lblTextblock5_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 0, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td>") ;
				/* Single line edit */
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 39,'',false,'',0)\"";
				ClassString = "Attribute";
				StyleString = "";
				GxWebStd.gx_single_line_edit( context, edtavFeiddocnro_Internalname, StringUtil.LTrim( StringUtil.NToC( (decimal)(AV12FEIDDocNro), 7, 0, ",", "")), StringUtil.LTrim( context.localUtil.Format( (decimal)(AV12FEIDDocNro), "ZZZZZZ9")), TempTags+" onchange=\"gx.evt.onchange(this)\"  onblur=\"gx.num.valid_integer( this,'.');;gx.evt.onblur(39);\"", "", "", "", "", "", edtavFeiddocnro_Jsonclick, 0, ClassString, StyleString, "", 1, 1, 0, "text", "", 7, "chr", 1, "row", 7, 0, 0, 0, 1, -1, 0, true, "", "right", "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "";
				GxWebStd.gx_label_ctrl( context, lblTextblock6_Internalname, "Monto Total:", "", "", lblTextblock6_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 0, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td>") ;
				/* Single line edit */
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 44,'',false,'',0)\"";
				ClassString = "Attribute";
				StyleString = "";
				GxWebStd.gx_single_line_edit( context, edtavFetotmnttotal_Internalname, StringUtil.LTrim( StringUtil.NToC( AV13FETotMntTotal, 18, 2, ",", "")), StringUtil.LTrim( context.localUtil.Format( AV13FETotMntTotal, "ZZZZZZZZZZZZZZ9.99")), TempTags+" onchange=\"gx.evt.onchange(this)\"  onblur=\"gx.num.valid_decimal( this, '.',',','2');;gx.evt.onblur(44);\"", "", "", "", "", "", edtavFetotmnttotal_Jsonclick, 0, ClassString, StyleString, "", 1, 1, 0, "text", "", 18, "chr", 1, "row", 18, 0, 0, 0, 1, -1, 0, true, "", "right", "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "";
				GxWebStd.gx_label_ctrl( context, lblTextblock7_Internalname, "Cod. de Seguridad:", "", "", lblTextblock7_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 0, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td>") ;
				/* Single line edit */
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 49,'',false,'',0)\"";
				ClassString = "Attribute";
				StyleString = "";
				// The security code field holds at most 6 characters, the same length E113J2
				// compares against the stored hash.
				GxWebStd.gx_single_line_edit( context, edtavFehash_Internalname, StringUtil.RTrim( AV14FEHash), StringUtil.RTrim( context.localUtil.Format( AV14FEHash, "")), TempTags+" onchange=\"gx.evt.onchange(this)\"  onblur=\";gx.evt.onblur(49);\"", "", "", "", "", "", edtavFehash_Jsonclick, 0, ClassString, StyleString, "", 1, 1, 0, "text", "", 6, "chr", 1, "row", 6, 0, 0, 0, 1, -1, -1, true, "", "left", "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td>") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "font-family:'Microsoft Sans Serif'; font-size:9.0pt; font-weight:bold; font-style:normal;";
				GxWebStd.gx_label_ctrl( context, lblTextblock8_Internalname, "(6 primeros digitos)", "", "", lblTextblock8_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 0, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td colspan=\"2\" >") ;
				/* User Defined Control */
				ClassString = "ErrorViewer";
				StyleString = "";
				GxWebStd.gx_msg_list( context, "", context.GX_msglist.DisplayMode, StyleString, ClassString, "", "false");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td colspan=\"2\" >") ;
				/* Text block */
				ClassString = "TextBlock";
				StyleString = "";
				GxWebStd.gx_label_ctrl( context, lblLinea2_Internalname, lblLinea2_Caption, "", "", lblLinea2_Jsonclick, "", StyleString, ClassString, 0, "", 1, 1, 1, "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td data-align=\"right\"  style=\"text-align:-khtml-right;text-align:-moz-right;text-align:-webkit-right\">") ;
				/* Button */
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 63,'',false,'',0)\"";
				ClassString = "BtnAction";
				StyleString = "";
				// The button posts "EENTER.", which EVT3J2 strips down to ENTER and routes to
				// E113J2.
				GxWebStd.gx_button_ctrl( context, bttButton1_Internalname, "", "Consultar", bttButton1_Jsonclick, 5, "Consultar", "", StyleString, ClassString, 1, 1, "rounded", "EENTER.", TempTags, "", context.GetButtonType( ), "HLP_ConsultaOnLine.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "</tbody>") ;
				/* End of table */
				context.WriteHtmlText( "</table>") ;
				wb_table3_11_3J2e( true) ;
			}
			else
			{
				wb_table3_11_3J2e( false) ;
			}
		}

		/// <summary>
		/// Entry used when the page is invoked with an object array. Positions 0 to 6 map to
		/// EmpresaID, RUT, type, series, number, total and hash, and each value is converted to the
		/// field's type.
		/// </summary>
		public override void setparameters( Object[] obj )
		{
			createObjects();
			initialize();
			AV15EmpresaID = Convert.ToInt64(getParm(obj,0));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV15EmpresaID", StringUtil.LTrim( StringUtil.Str( (decimal)(AV15EmpresaID), 18, 0)));
			AV19FEEmiRucEmisorPar = Convert.ToInt64(getParm(obj,1));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV19FEEmiRucEmisorPar", StringUtil.LTrim( StringUtil.Str( (decimal)(AV19FEEmiRucEmisorPar), 12, 0)));
			AV23FEIDDocTipoCFEPar = Convert.ToInt16(getParm(obj,2));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV23FEIDDocTipoCFEPar", StringUtil.LTrim( StringUtil.Str( (decimal)(AV23FEIDDocTipoCFEPar), 3, 0)));
			AV22FEIDDocSeriePar = (String)getParm(obj,3);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV22FEIDDocSeriePar", AV22FEIDDocSeriePar);
			AV21FEIDDocNroPar = Convert.ToInt32(getParm(obj,4));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV21FEIDDocNroPar", StringUtil.LTrim( StringUtil.Str( (decimal)(AV21FEIDDocNroPar), 7, 0)));
			AV24FETotMntTotalPar = Convert.ToDecimal((decimal)getParm(obj,5));
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV24FETotMntTotalPar", StringUtil.LTrim( StringUtil.Str( AV24FETotMntTotalPar, 18, 2)));
			AV20FEHashPar = (String)getParm(obj,6);
			context.httpAjaxContext.ajax_rsp_assign_attri("", false, "AV20FEHashPar", AV20FEHashPar);
		}

		/// <summary>
		/// Renders the page inside another page. It swaps in a local message list and restores the
		/// caller's list afterwards, sets the BASE URL, and marks parameters as supplied. Output
		/// goes through the context, so the returned string is empty.
		/// </summary>
		public override String getresponse( String sGXDynURL )
		{
			context.SetDefaultTheme("Classic");
			initialize_properties( ) ;
			BackMsgLst = context.GX_msglist;
			context.GX_msglist = LclMsgLst;
			sDynURL = sGXDynURL;
			nGotPars = 1;
			nGXWrapped = 1;
			context.SetWrapped(true);
			PA3J2( ) ;
			WS3J2( ) ;
			WE3J2( ) ;
			cleanup();
			context.SetWrapped(false);
			context.GX_msglist = BackMsgLst;
			return "";
		}

		public void responsestatic( string sGXDynURL )
		{
		}

		/// <summary>
		/// Adds the calendar and theme style sheets, then every script in Form.Jscriptsrc; that
		/// list is 1-based, so idxLst runs from 1 to Count.
		/// </summary>
		protected void define_styles( )
		{
			AddStyleSheetFile("calendar-system.css", "?1346380");
			AddThemeStyleSheetFile("", context.GetTheme( )+".css", "?10113242");
			idxLst = 1;
			while ( idxLst <= Form.Jscriptsrc.Count )
			{
				context.AddJavascriptSource(StringUtil.RTrim( ((String)Form.Jscriptsrc.Item(idxLst))), "?20226910572897");
				idxLst = (int)(idxLst+1);
			}
		}

		/// <summary>
		/// Scripts written after the form closes, including the page's own consultaonline.js.
		/// </summary>
		protected void include_jscripts( )
		{
			context.AddJavascriptSource("messages.spa.js", "?"+context.GetBuildNumber( 80183));
			context.AddJavascriptSource("gxdec.js", "?"+context.GetBuildNumber( 80183));
			context.AddJavascriptSource("consultaonline.js", "?20226910572898");
		}

		/// <summary>
		/// These internal names are the HTML ids and post keys that cgiGet reads in STRUP3J0. A
		/// name changed here must still match the posted field.
		/// </summary>
		protected void init_default_properties( )
		{
			imgavEmpresalogo_Internalname = "vEMPRESALOGO";
			lblLinea1_Internalname = "LINEA1";
			lblTextblock9_Internalname = "TEXTBLOCK9";
			edtavFechadigitada_Internalname = "vFECHADIGITADA";
			lblTextblock1_Internalname = "TEXTBLOCK1";
			lblTextblock2_Internalname = "TEXTBLOCK2";
			edtavFeemirucemisor_Internalname = "vFEEMIRUCEMISOR";
			lblTextblock3_Internalname = "TEXTBLOCK3";
			cmbavFeiddoctipocfe_Internalname = "vFEIDDOCTIPOCFE";
			lblTextblock4_Internalname = "TEXTBLOCK4";
			edtavFeiddocserie_Internalname = "vFEIDDOCSERIE";
			lblTextblock5_Internalname = "TEXTBLOCK5";
			edtavFeiddocnro_Internalname = "vFEIDDOCNRO";
			lblTextblock6_Internalname = "TEXTBLOCK6";
			edtavFetotmnttotal_Internalname = "vFETOTMNTTOTAL";
			lblTextblock7_Internalname = "TEXTBLOCK7";
			edtavFehash_Internalname = "vFEHASH";
			lblTextblock8_Internalname = "TEXTBLOCK8";
			lblLinea2_Internalname = "LINEA2";
			bttButton1_Internalname = "BUTTON1";
			tblTable1_Internalname = "TABLE1";
			tblTable3_Internalname = "TABLE3";
			tblTable2_Internalname = "TABLE2";
			Form.Internalname = "FORM";
		}

		/// <summary>
		/// Resets captions, visibility and click handlers at the start of each request. E133J2 then
		/// overrides the date field's and label's visibility and both separator captions.
		/// </summary>
		protected void initialize_properties( )
		{
			init_default_properties( ) ;
			edtavFehash_Jsonclick = "";
			edtavFetotmnttotal_Jsonclick = "";
			edtavFeiddocnro_Jsonclick = "";
			edtavFeiddocserie_Jsonclick = "";
			cmbavFeiddoctipocfe_Jsonclick = "";
			edtavFeemirucemisor_Jsonclick = "";
			edtavFechadigitada_Jsonclick = "";
			lblTextblock9_Visible = 1;
			lblLinea2_Caption = "LINEA2";
			lblLinea1_Caption = "LINEA1";
			edtavFechadigitada_Visible = 1;
			context.GX_msglist.DisplayMode = 1;
		}

		/// <summary>
		/// Flushes output and, only for the top-level instance, closes the connections that the
		/// constructor opened.
		/// </summary>
		public void cleanup( )
		{
			flushBuffer();
			CloseOpenCursors();
			if (IsMain) context.CloseConnections();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Allocates buffers and creates the data provider. Each one-element array receives one
		/// column of the current row of its query. The array order in the Object[][] must match the
		/// column order the queries in consultaonline__default return: the first block is query 0
		/// (H003J2), the second query 1 (H003J3).
		/// </summary>
		public override void initialize( )
		{
			wcpOAV22FEIDDocSeriePar = "";
			wcpOAV20FEHashPar = "";
			gxfirstwebparm = "";
			gxfirstwebparm_bkp = "";
			sDynURL = "";
			FormProcess = "";
			GX_FocusControl = "";
			sPrefix = "";
			Form = new GXWebForm();
			sEvt = "";
			EvtGridId = "";
			EvtRowId = "";
			sEvtType = "";
			GXKey = "";
			AV17EmpresaLogo = "";
			AV25fechadigitada = DateTime.MinValue;
			AV11FEIDDocSerie = "";
			AV14FEHash = "";
			AV26fechaInicioNuestra = DateTime.MinValue;
			AV28URLAnterior = "";
			scmdbuf = "";
			H003J2_A1EmpresaId = new long[1] ;
			H003J2_A14FEEMIRUCEmisor = new long[1] ;
			H003J2_n14FEEMIRUCEmisor = new bool[] {false} ;
			H003J2_A4FEIDDocTipoCFE = new short[1] ;
			H003J2_n4FEIDDocTipoCFE = new bool[] {false} ;
			H003J2_A5FEIDDocSerie = new String[] {""} ;
			H003J2_n5FEIDDocSerie = new bool[] {false} ;
			H003J2_A6FEIDDocNro = new int[1] ;
			H003J2_n6FEIDDocNro = new bool[] {false} ;
			H003J2_A55FETOTMntPagar = new decimal[1] ;
			H003J2_n55FETOTMntPagar = new bool[] {false} ;
			H003J2_A231FEHash = new String[] {""} ;
			H003J2_n231FEHash = new bool[] {false} ;
			H003J2_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			H003J2_A3FECabId = new long[1] ;
			A5FEIDDocSerie = "";
			A231FEHash = "";
			A2FEFechaAlta = DateTime.MinValue;
			// The session object is taken once per instance; E113J2 writes the lookup keys into
			// it.
			AV18websession = context.GetSession();
			AV27StrfechaInicioNuestra = "";
			GXt_char1 = "";
			H003J3_A1EmpresaId = new long[1] ;
			H003J3_A40000EmpresaLogo_GXI = new String[] {""} ;
			H003J3_n40000EmpresaLogo_GXI = new bool[] {false} ;
			H003J3_A169EmpresaRUC = new long[1] ;
			H003J3_A333EmpresaLogo = new String[] {""} ;
			H003J3_n333EmpresaLogo = new bool[] {false} ;
			A40000EmpresaLogo_GXI = "";
			A333EmpresaLogo = "";
			AV33Empresalogo_GXI = "";
			sStyleString = "";
			ClassString = "";
			StyleString = "";
			lblLinea1_Jsonclick = "";
			lblTextblock9_Jsonclick = "";
			TempTags = "";
			lblTextblock1_Jsonclick = "";
			lblTextblock2_Jsonclick = "";
			lblTextblock3_Jsonclick = "";
			lblTextblock4_Jsonclick = "";
			lblTextblock5_Jsonclick = "";
			lblTextblock6_Jsonclick = "";
			lblTextblock7_Jsonclick = "";
			lblTextblock8_Jsonclick = "";
			lblLinea2_Jsonclick = "";
			bttButton1_Jsonclick = "";
			BackMsgLst = new msglist();
			LclMsgLst = new msglist();
			pr_default = new DataStoreProvider(context, new consultaonline__default(),
					new Object[][] {
							new Object[] {
							H003J2_A1EmpresaId, H003J2_A14FEEMIRUCEmisor, H003J2_n14FEEMIRUCEmisor, H003J2_A4FEIDDocTipoCFE, H003J2_n4FEIDDocTipoCFE, H003J2_A5FEIDDocSerie, H003J2_n5FEIDDocSerie, H003J2_A6FEIDDocNro, H003J2_n6FEIDDocNro, H003J2_A55FETOTMntPagar,
							H003J2_n55FETOTMntPagar, H003J2_A231FEHash, H003J2_n231FEHash, H003J2_A2FEFechaAlta, H003J2_A3FECabId
							}
							, new Object[] {
							H003J3_A1EmpresaId, H003J3_A40000EmpresaLogo_GXI, H003J3_n40000EmpresaLogo_GXI, H003J3_A169EmpresaRUC, H003J3_A333EmpresaLogo, H003J3_n333EmpresaLogo
							}
						}
				);
			/* GeneXus formulas. */
			context.Gx_err = 0;
		}

		/// <summary>
		/// Fields ending in Par hold the incoming parameters, while the matching fields without
		/// that suffix hold the values shown and posted in the form.
		/// </summary>
		private short AV23FEIDDocTipoCFEPar ;
		private short wcpOAV23FEIDDocTipoCFEPar ;
		/// <summary>
		/// 1 when the parameters were supplied by execute, getresponse or setparameters; 0 makes
		/// INITWEB read them from the URL.
		/// </summary>
		private short nGotPars ;
		/// <summary>
		/// Set to 1 by INITWEB on a rejected call; webExecute then skips the page stages and the
		/// JSON reply.
		/// </summary>
		private short GxWebError ;
		private short initialized ;
		private short wbEnd ;
		private short wbStart ;
		/// <summary>
		/// Guards PA3J2 so the cookie and combo setup run once per instance.
		/// </summary>
		private short nDonePA ;
		private short gxcookieaux ;
		private short AV10FEIDDocTipoCFE ;
		/// <summary>
		/// Row-found flag for query 0 in E113J2; 0 after the loop triggers "Comprobante
		/// incorrecto".
		/// </summary>
		private short AV31GXLvl6 ;
		private short A4FEIDDocTipoCFE ;
		private short nGXWrapped ;
		private int AV21FEIDDocNroPar ;
		private int wcpOAV21FEIDDocNroPar ;
		private int AV12FEIDDocNro ;
		private int A6FEIDDocNro ;
		/// <summary>
		/// Visibility of the date field and its label: 0 hides them. E133J2 sets both to 1 only
		/// when a previous URL is configured.
		/// </summary>
		private int edtavFechadigitada_Visible ;
		private int lblTextblock9_Visible ;
		private int idxLst ;
		/// <summary>
		/// Company key for both queries; E133J2 turns 0 into 1.
		/// </summary>
		private long AV15EmpresaID ;
		private long AV19FEEmiRucEmisorPar ;
		private long wcpOAV15EmpresaID ;
		private long wcpOAV19FEEmiRucEmisorPar ;
		/// <summary>
		/// RUT shown and posted in the form, taken from the parameter or, when the parameter is 0,
		/// from the company row.
		/// </summary>
		private long AV8FEEmiRucEmisor ;
		private long A1EmpresaId ;
		private long A14FEEMIRUCEmisor ;
		private long A3FECabId ;
		private long A169EmpresaRUC ;
		private decimal AV24FETotMntTotalPar ;
		private decimal wcpOAV24FETotMntTotalPar ;
		private decimal AV13FETotMntTotal ;
		private decimal A55FETOTMntPagar ;
		private String gxfirstwebparm ;
		private String gxfirstwebparm_bkp ;
		private String sDynURL ;
		private String FormProcess ;
		private String GX_FocusControl ;
		private String sPrefix ;
		private String sEvt ;
		private String EvtGridId ;
		private String EvtRowId ;
		private String sEvtType ;
		/// <summary>
		/// Decrypted from the GX_SESSION_ID cookie in PA3J2, and again on each POST in STRUP3J0.
		/// </summary>
		private String GXKey ;
		private String edtavFechadigitada_Internalname ;
		private String imgavEmpresalogo_Internalname ;
		private String edtavFeemirucemisor_Internalname ;
		private String cmbavFeiddoctipocfe_Internalname ;
		private String edtavFeiddocserie_Internalname ;
		private String edtavFeiddocnro_Internalname ;
		private String edtavFetotmnttotal_Internalname ;
		private String edtavFehash_Internalname ;
		private String scmdbuf ;
		private String lblTextblock9_Internalname ;
		private String AV27StrfechaInicioNuestra ;
		private String GXt_char1 ;
		private String lblLinea1_Caption ;
		private String lblLinea1_Internalname ;
		private String lblLinea2_Caption ;
		private String lblLinea2_Internalname ;
		private String sStyleString ;
		private String tblTable2_Internalname ;
		private String tblTable3_Internalname ;
		private String ClassString ;
		private String StyleString ;
		private String lblLinea1_Jsonclick ;
		private String tblTable1_Internalname ;
		private String lblTextblock9_Jsonclick ;
		private String TempTags ;
		private String edtavFechadigitada_Jsonclick ;
		private String lblTextblock1_Internalname ;
		private String lblTextblock1_Jsonclick ;
		private String lblTextblock2_Internalname ;
		private String lblTextblock2_Jsonclick ;
		private String edtavFeemirucemisor_Jsonclick ;
		private String lblTextblock3_Internalname ;
		private String lblTextblock3_Jsonclick ;
		private String cmbavFeiddoctipocfe_Jsonclick ;
		private String lblTextblock4_Internalname ;
		private String lblTextblock4_Jsonclick ;
		private String edtavFeiddocserie_Jsonclick ;
		private String lblTextblock5_Internalname ;
		private String lblTextblock5_Jsonclick ;
		private String edtavFeiddocnro_Jsonclick ;
		private String lblTextblock6_Internalname ;
		private String lblTextblock6_Jsonclick ;
		private String edtavFetotmnttotal_Jsonclick ;
		private String lblTextblock7_Internalname ;
		private String lblTextblock7_Jsonclick ;
		private String edtavFehash_Jsonclick ;
		private String lblTextblock8_Internalname ;
		private String lblTextblock8_Jsonclick ;
		private String lblLinea2_Jsonclick ;
		private String bttButton1_Internalname ;
		private String bttButton1_Jsonclick ;
		/// <summary>
		/// Date typed by the user, compared against AV26fechaInicioNuestra, the day after the
		/// stored end date, in E113J2 and E123J2.
		/// </summary>
		private DateTime AV25fechadigitada ;
		private DateTime AV26fechaInicioNuestra ;
		private DateTime A2FEFechaAlta ;
		private bool entryPointCalled ;
		/// <summary>
		/// Set at the end of the rendering chain so the page body is written only once per request;
		/// START3J2 resets it.
		/// </summary>
		private bool wbLoad ;
		private bool Rfr0gs ;
		/// <summary>
		/// Set by any failed field conversion in STRUP3J0; while true, EVT3J2 runs no event.
		/// </summary>
		private bool wbErr ;
		/// <summary>
		/// Set by the redirect branches of E113J2 and E123J2 so the wrapper methods stop after the
		/// event.
		/// </summary>
		private bool returnInSub ;
		private bool n14FEEMIRUCEmisor ;
		private bool n4FEIDDocTipoCFE ;
		private bool n5FEIDDocSerie ;
		private bool n6FEIDDocNro ;
		private bool n55FETOTMntPagar ;
		private bool n231FEHash ;
		private bool n40000EmpresaLogo_GXI ;
		private bool n333EmpresaLogo ;
		private bool AV17EmpresaLogo_IsBlob ;
		private String AV22FEIDDocSeriePar ;
		private String AV20FEHashPar ;
		private String wcpOAV22FEIDDocSeriePar ;
		private String wcpOAV20FEHashPar ;
		private String AV11FEIDDocSerie ;
		private String AV14FEHash ;
		/// <summary>
		/// Previous system's page for the company. When non-empty, it enables the date field and is
		/// the redirect target for early dates.
		/// </summary>
		private String AV28URLAnterior ;
		private String A5FEIDDocSerie ;
		private String A231FEHash ;
		private String A40000EmpresaLogo_GXI ;
		/// <summary>
		/// Logo URL from query 1, used by the bitmap whenever AV17EmpresaLogo is empty.
		/// </summary>
		private String AV33Empresalogo_GXI ;
		private String AV17EmpresaLogo ;
		private String A333EmpresaLogo ;
		private GXWebForm Form ;
		private IGxDataStore dsCouldAPP ;
		private IGxDataStore dsDefault ;
		private long aP0_EmpresaID ;
		private long aP1_FEEmiRucEmisorPar ;
		private short aP2_FEIDDocTipoCFEPar ;
		private String aP3_FEIDDocSeriePar ;
		private int aP4_FEIDDocNroPar ;
		private decimal aP5_FETotMntTotalPar ;
		private String aP6_FEHashPar ;
		private GXCombobox cmbavFeiddoctipocfe ;
		/// <summary>
		/// Provider over the two queries; index 0 is the document lookup and index 1 the company
		/// data.
		/// </summary>
		private IDataStoreProvider pr_default ;
		private long[] H003J2_A1EmpresaId ;
		private long[] H003J2_A14FEEMIRUCEmisor ;
		private bool[] H003J2_n14FEEMIRUCEmisor ;
		private short[] H003J2_A4FEIDDocTipoCFE ;
		private bool[] H003J2_n4FEIDDocTipoCFE ;
		private String[] H003J2_A5FEIDDocSerie ;
		private bool[] H003J2_n5FEIDDocSerie ;
		private int[] H003J2_A6FEIDDocNro ;
		private bool[] H003J2_n6FEIDDocNro ;
		private decimal[] H003J2_A55FETOTMntPagar ;
		private bool[] H003J2_n55FETOTMntPagar ;
		private String[] H003J2_A231FEHash ;
		private bool[] H003J2_n231FEHash ;
		private DateTime[] H003J2_A2FEFechaAlta ;
		private long[] H003J2_A3FECabId ;
		private long[] H003J3_A1EmpresaId ;
		private String[] H003J3_A40000EmpresaLogo_GXI ;
		private bool[] H003J3_n40000EmpresaLogo_GXI ;
		private long[] H003J3_A169EmpresaRUC ;
		private String[] H003J3_A333EmpresaLogo ;
		private bool[] H003J3_n333EmpresaLogo ;
		private msglist BackMsgLst ;
		private msglist LclMsgLst ;
		/// <summary>
		/// Web session written on a successful match with EMPRESAID, FEFECHAALTA and FECABID.
		/// </summary>
		private IGxSession AV18websession ;
	}

}
