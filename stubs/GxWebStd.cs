// Stand-in for the GeneXus .NET runtime: the HTML of each control, the combo box and the form,
// written from what the project's objects call. Arguments the HTML has no use for are unnamed.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.WebControls;

namespace GeneXus.Utils
{
	public class GxWebStd
	{
		public const String BlankImage = "data:image/gif;base64,R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7";

		static String Attr( String value )
		{
			return HttpUtility.HtmlAttributeEncode(value);
		}

		static String Style( String style, int visible )
		{
			return " style=\"" + style + (visible == 0 ? ";display:none;" : "") + "\"";
		}

		public static void gx_html_headers( IGxContext context, int a, String b, String c, GXMeta meta, GXMeta metaequiv )
		{
			if ( context.Wrapped )
				return;
			context.WriteHtmlTextNl("<!DOCTYPE html>");
			context.WriteHtmlTextNl("<html>\n<head>\n<meta charset=\"utf-8\"/>");
			foreach ( String[] item in meta )
				context.WriteHtmlTextNl("<meta name=\"" + Attr(item[0]) + "\" content=\"" + Attr(item[1]) + "\"/>");
			foreach ( String[] item in metaequiv )
				context.WriteHtmlTextNl("<meta http-equiv=\"" + Attr(item[0]) + "\" content=\"" + Attr(item[1]) + "\"/>");
		}

		public static void gx_hidden_field( IGxContext context, String name, String value )
		{
			context.WriteHtmlTextNl("<input type=\"hidden\" name=\"" + name + "\" id=\"" + name + "\" value=\"" + Attr(value) + "\"/>");
		}

		public static void gx_table_start( IGxContext context, String id, String name, String a, String cssClass, int border, String align, String b, int cellpadding, int cellspacing, String style, String c, int d )
		{
			context.WriteHtmlText("<table id=\"" + id + "\" class=\"" + cssClass + "\" border=\"" + border + "\" cellpadding=\"" + cellpadding + "\" cellspacing=\"" + cellspacing + "\"" + (align == "" ? "" : " align=\"" + align + "\"") + Style(style, 1) + ">");
		}

		// format 1: the caption is HTML.
		public static void gx_label_ctrl( IGxContext context, String id, String caption, String a, String b, String jsonclick, String c, String style, String cssClass, int d, String e, int visible, int enabled, int format, String help )
		{
			context.WriteHtmlText("<span id=\"" + id + "\" class=\"" + cssClass + "\"" + Style(style, visible) + ">" + (format == 1 ? caption : HttpUtility.HtmlEncode(caption)) + "</span>");
		}

		public static void gx_single_line_edit( IGxContext context, String id, String value, String formattedValue, String events, String a, String b, String c, String d, String e, String jsonclick, int f, String cssClass, String style, String g, int visible, int enabled, int h, String type, String i, int size, String sizeUnit, int j, String k, int maxLength, int l, int m, int n, int o, int p, int q, bool r, String s, String align, String help )
		{
			context.WriteHtmlText("<input type=\"" + type + "\" id=\"" + id + "\" name=\"" + id + "\" value=\"" + Attr(formattedValue) + "\" size=\"" + size + "\" maxlength=\"" + maxLength + "\" class=\"" + cssClass + "\"" + Style("text-align:" + align + ";" + style, visible) + (enabled == 0 ? " disabled" : "") + events + "/>");
		}

		public static void gx_bitmap( IGxContext context, String id, String src, String a, String b, String c, String theme, int visible, int d, String alt, String title, int e, int f, int width, String widthUnit, int height, String heightUnit, int g, int h, int i, String j, String k, String style, String cssClass, String l, String m, String n, String o, String p, int q, bool isBlob, bool r, String help )
		{
			String size = (width > 0 ? "width:" + width + widthUnit + ";" : "") + (height > 0 ? "height:" + height + heightUnit + ";" : "");
			context.WriteHtmlText("<img id=\"" + id + "\" src=\"" + Attr(src == "" ? BlankImage : src) + "\" alt=\"" + Attr(alt) + "\" title=\"" + Attr(title) + "\" class=\"" + cssClass + "\"" + Style(size + style, visible) + "/>");
		}

		public static void gx_combobox_ctrl1( IGxContext context, GXCombobox combo, String id, String value, int a, String jsonclick, int b, String c, String type, String d, int visible, int enabled, int e, int f, int width, String widthUnit, int g, String h, String style, String cssClass, String events, String i, bool j, String help )
		{
			context.WriteHtmlText("<select id=\"" + id + "\" name=\"" + id + "\" class=\"" + cssClass + "\"" + Style(style, visible) + (enabled == 0 ? " disabled" : "") + events + ">");
			foreach ( String[] item in combo.Items )
				context.WriteHtmlText("<option value=\"" + Attr(item[0]) + "\"" + (StringUtil.StrCmp(item[0], value) == 0 ? " selected" : "") + ">" + HttpUtility.HtmlEncode(item[1]) + "</option>");
			context.WriteHtmlText("</select>");
		}

		public static void gx_msg_list( IGxContext context, String id, int displayMode, String style, String cssClass, String a, String b )
		{
			context.WriteHtmlText("<div id=\"gxErrorViewer\" class=\"" + cssClass + "\"" + Style(style, 1) + ">");
			foreach ( String message in context.GX_msglist )
				context.WriteHtmlText("<span>" + HttpUtility.HtmlEncode(message) + "</span><br/>");
			context.WriteHtmlText("</div>");
		}

		// The client stand-in (gxgral.js) posts the button's event.
		public static void gx_button_ctrl( IGxContext context, String id, String a, String caption, String jsonclick, int b, String tooltip, String c, String style, String cssClass, int visible, int enabled, String shape, String eventName, String events, String d, String type, String help )
		{
			context.WriteHtmlText("<input type=\"" + type + "\" id=\"" + id + "\" name=\"" + id + "\" value=\"" + Attr(caption) + "\" title=\"" + Attr(tooltip) + "\" class=\"" + cssClass + "\"" + Style(style, visible) + (enabled == 0 ? " disabled" : "") + " onclick=\"return gx.evt.post('" + eventName + "')\"" + events + "/>");
		}

		// True when an event set context.wjLoc: the browser is sent there, or the ajax answer carries it.
		public static bool gx_redirect( IGxContext context )
		{
			if ( String.IsNullOrEmpty(StringUtil.RTrim(context.wjLoc)) )
				return false;
			if ( ! context.isAjaxRequest( ) )
				context.Redirect(context.wjLoc);
			return true;
		}
	}
}

namespace GeneXus.WebControls
{
	public class GXCombobox
	{
		public String Name;
		public String WebTags;
		public String CurrentValue;
		public readonly List<String[]> Items = new List<String[]>();

		public int ItemCount
		{
			get { return Items.Count; }
		}

		public void addItem( String value, String description, int index )
		{
			Items.Add(new String[] {value, description});
		}

		// The value when it is one of the items, else the first item's.
		public String getValidValue( String value )
		{
			foreach ( String[] item in Items )
				if ( StringUtil.StrCmp(item[0], value) == 0 )
					return value;
			return Items.Count > 0 ? Items[0][0] : "";
		}

		public String ToJavascriptSource( )
		{
			return new JavaScriptSerializer().Serialize(Items);
		}
	}

	public class GXWebForm
	{
		public String Internalname;
		public readonly GXMeta Meta = new GXMeta();
		public readonly GXMeta Metaequiv = new GXMeta();
		public readonly GxStringCollection Jscriptsrc = new GxStringCollection();
	}

	public class GXMeta : List<String[]>
	{
		public void addItem( String name, String content, int type )
		{
			Add(new String[] {name, content});
		}
	}

	// Item counts from 1.
	public class GxStringCollection : List<String>
	{
		public Object Item( int index )
		{
			return this[index - 1];
		}
	}
}
