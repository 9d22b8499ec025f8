// Stand-in for the GeneXus .NET runtime: the data stores named in web.config's connectionStrings and the
// cursors of the objects' data store helpers, run on PostgreSQL through Npgsql. Written from what the
// project's objects call.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using GeneXus.Application;
using Npgsql;

namespace GeneXus.Data
{
	public interface IGxDataStore
	{
		NpgsqlConnection Connection { get; }
		void Close( );
	}

	public class GxDataStore : IGxDataStore
	{
		String connectionString;
		NpgsqlConnection connection;

		public GxDataStore( String connectionString )
		{
			this.connectionString = connectionString;
		}

		// Opened when a cursor first needs it.
		public NpgsqlConnection Connection
		{
			get
			{
				if ( connection == null )
				{
					connection = new NpgsqlConnection(connectionString);
					connection.Open();
				}
				return connection;
			}
		}

		public void Close( )
		{
			if ( connection != null )
				connection.Dispose();
			connection = null;
		}
	}

	public class DataStoreUtil
	{
		public static void LoadDataStores( IGxContext context )
		{
			foreach ( ConnectionStringSettings settings in ConfigurationManager.ConnectionStrings )
				context.DataStores[settings.Name] = new GxDataStore(settings.ConnectionString);
		}
	}
}

namespace GeneXus.Data.NTier
{
	// A cursor's SQL, with its parameters named in the order of IDataStoreProvider.execute's values.
	public class CursorDef
	{
		public readonly String Name;
		public readonly String Stmt;
		public readonly String[] Parms;

		public CursorDef( String name, String stmt, String[] parms )
		{
			Name = name;
			Stmt = stmt;
			Parms = parms;
		}
	}

	public interface IDataStoreHelper
	{
		CursorDef[] getCursors( );
		void getResults( int cursor, IFieldGetter rslt, Object[] buf );
	}

	// Columns count from 1; a null column reads as 0, "" or the empty date.
	public interface IFieldGetter
	{
		long getLong( int id );
		short getShort( int id );
		int getInt( int id );
		decimal getDecimal( int id );
		String getVarchar( int id );
		DateTime getGXDate( int id );
		String getBLOBFile( int id );
		bool wasNull( int id );
	}

	public interface IDataStoreProvider
	{
		void execute( int cursor, Object[] parms );
		int getStatus( int cursor );
		void readNext( int cursor );
		void close( int cursor );
	}

	public class DataStoreProvider : IDataStoreProvider
	{
		IGxContext context;
		IDataStoreHelper helper;
		Object[][] buffers;
		CursorDef[] cursors;
		NpgsqlDataReader[] readers;
		int[] status;

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors();
			readers = new NpgsqlDataReader[cursors.Length];
			status = new int[cursors.Length];
		}

		public void execute( int cursor, Object[] parms )
		{
			close(cursor);
			using ( NpgsqlCommand command = new NpgsqlCommand(cursors[cursor].Stmt, context.GetDataStore("Default").Connection) )
			{
				for ( int i = 0 ; i < parms.Length ; i++ )
					command.Parameters.AddWithValue(cursors[cursor].Parms[i], parms[i]);
				readers[cursor] = command.ExecuteReader();
			}
			readNext(cursor);
		}

		// 101: no more rows.
		public int getStatus( int cursor )
		{
			return status[cursor];
		}

		public void readNext( int cursor )
		{
			status[cursor] = readers[cursor].Read() ? 0 : 101;
			if ( status[cursor] == 0 )
				helper.getResults(cursor, new FieldGetter(readers[cursor]), buffers[cursor]);
		}

		public void close( int cursor )
		{
			if ( readers[cursor] != null )
				readers[cursor].Dispose();
			readers[cursor] = null;
		}
	}

	class FieldGetter : IFieldGetter
	{
		NpgsqlDataReader reader;

		public FieldGetter( NpgsqlDataReader reader )
		{
			this.reader = reader;
		}

		Object value( int id )
		{
			return reader.IsDBNull(id - 1) ? null : reader.GetValue(id - 1);
		}

		public long getLong( int id ) { return Convert.ToInt64(value(id)); }
		public short getShort( int id ) { return Convert.ToInt16(value(id)); }
		public int getInt( int id ) { return Convert.ToInt32(value(id)); }
		public decimal getDecimal( int id ) { return Convert.ToDecimal(value(id)); }
		public String getVarchar( int id ) { return Convert.ToString(value(id)); }
		public DateTime getGXDate( int id ) { return Convert.ToDateTime(value(id)); }
		public bool wasNull( int id ) { return reader.IsDBNull(id - 1); }

		// The blob is written to the site's PublicTempStorage folder, named by its content, unless it is there already;
		// the path is returned.
		public String getBLOBFile( int id )
		{
			byte[] blob = value(id) as byte[];
			if ( blob == null )
				return "";
			String folder = Path.Combine(HttpRuntime.AppDomainAppPath, "PublicTempStorage");
			Directory.CreateDirectory(folder);
			String file;
			using ( SHA1 sha = SHA1.Create() )
				file = Path.Combine(folder, BitConverter.ToString(sha.ComputeHash(blob)).Replace("-", ""));
			if ( ! File.Exists(file) || new FileInfo(file).Length != blob.Length )
				File.WriteAllBytes(file, blob);
			return file;
		}
	}
}
