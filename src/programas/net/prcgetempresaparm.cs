/*
 * Looks up the value stored under one parameter code for one company, and returns an empty string
 * when no row matches. execute stores the inputs and must call initialize before executePrivate,
 * because initialize creates the fetch buffers and the data store provider bound to
 * prcgetempresaparm__default. executePrivate opens cursor 0, copies the first row's value, then
 * closes the cursor and runs cleanup.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;

namespace GeneXus.Programs {
	public class prcgetempresaparm : GXProcedure
	{
		public prcgetempresaparm( IGxContext context )
		{
			this.context = context;
			// With IsMain false, cleanup leaves the context's connections open for the caller.
			IsMain = false;
		}

		public void execute( long aP0_EmpresaID ,
		                     String aP1_EmpresaParmCodigo ,
		                     out String aP2_EmpresaParmValor )
		{
			this.AV8EmpresaID = aP0_EmpresaID;
			this.AV9EmpresaParmCodigo = aP1_EmpresaParmCodigo;
			// Resetting this means an unmatched lookup returns "" and never a value from an
			// earlier call.
			this.AV10EmpresaParmValor = "" ;
			initialize();
			executePrivate();
			aP2_EmpresaParmValor=this.AV10EmpresaParmValor;
		}

		void executePrivate( )
		{
			/* Using cursor P003K2 */
			pr_default.execute(0, new Object[] {AV8EmpresaID, AV9EmpresaParmCodigo});
			// The body runs only while status is not 101, and the unconditional break means at
			// most one row is read. Only the first row in EmpresaId, EmpresaParmCodigo order is
			// used.
			while ( (pr_default.getStatus(0) != 101) )
			{
				A1EmpresaId = P003K2_A1EmpresaId[0];
				A334EmpresaParmCodigo = P003K2_A334EmpresaParmCodigo[0];
				A335EmpresaParmValor = P003K2_A335EmpresaParmValor[0];
				AV10EmpresaParmValor = A335EmpresaParmValor;
				/* Exiting from a For First loop. */
				if (true) break;
			}
			pr_default.close(0);
			this.cleanup();
		}

		public void cleanup( )
		{
			CloseOpenCursors();
			if (IsMain) context.CloseConnections();
		}

		protected void CloseOpenCursors( )
		{
		}

		public void initialize( )
		{
			P003K2_A1EmpresaId = new long[1] ;
			P003K2_A334EmpresaParmCodigo = new String[] {""} ;
			P003K2_A335EmpresaParmValor = new String[] {""} ;
			A334EmpresaParmCodigo = "";
			A335EmpresaParmValor = "";
			// The buffer order here (id, code, value) must match slots 0, 1 and 2 in
			// prcgetempresaparm__default.getResults.
			pr_default = new DataStoreProvider(context, new prcgetempresaparm__default(),
					new Object[][] {
							new Object[] {
							P003K2_A1EmpresaId, P003K2_A334EmpresaParmCodigo, P003K2_A335EmpresaParmValor
							}
						}
				);
		}

		private long AV8EmpresaID ;
		private long A1EmpresaId ;
		private String AV9EmpresaParmCodigo ;
		private String AV10EmpresaParmValor ;
		private String A334EmpresaParmCodigo ;
		private String A335EmpresaParmValor ;
		private IDataStoreProvider pr_default ;
		private long[] P003K2_A1EmpresaId ;
		private String[] P003K2_A334EmpresaParmCodigo ;
		private String[] P003K2_A335EmpresaParmValor ;
	}

	public class prcgetempresaparm__default : IDataStoreHelper
	{
		public CursorDef[] getCursors( )
		{
			return new CursorDef[] {
				new CursorDef("P003K2", "SELECT EmpresaId, EmpresaParmCodigo, EmpresaParmValor FROM EmpresaParm WHERE (EmpresaId = :AV8EmpresaID) AND (EmpresaParmCodigo = :AV9EmpresaParmCodigo) ORDER BY EmpresaId, EmpresaParmCodigo", new String[] {"AV8EmpresaID", "AV9EmpresaParmCodigo"})
			};
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
				// Columns 1 to 3 go into slots 0 to 2 with no wasNull flags, matching the three
				// buffers that initialize registers.
				case 0 :
					((long[]) buf[0])[0] = rslt.getLong(1) ;
					((String[]) buf[1])[0] = rslt.getVarchar(2) ;
					((String[]) buf[2])[0] = rslt.getVarchar(3) ;
					return;
			}
		}
	}

}
