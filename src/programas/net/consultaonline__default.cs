/*
 * Defines two parameterized SQL queries and copies the columns of each fetched row into buffers
 * the caller supplies. Cursor 0 finds FECab header rows that match company, document type, series,
 * number, issuer RUC and amount payable, ordered by company, FEFechaAlta and FECabId. Cursor 1
 * reads one company's RUC and logo. In getResults, the buffer slot order must follow each SELECT's
 * column order, and each wasNull flag takes the slot right after the value it covers.
 */
using System;
using GeneXus.Data.NTier;

namespace GeneXus.Programs {
	public class consultaonline__default : IDataStoreHelper
	{
		public CursorDef[] getCursors( )
		{
			return new CursorDef[] {
				new CursorDef("H003J2", "SELECT EmpresaId, FEEMIRUCEmisor, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FETOTMntPagar, FEHash, FEFechaAlta, FECabId FROM FECab WHERE (EmpresaId = :AV15EmpresaID) AND (FEIDDocTipoCFE = :AV10FEIDDocTipoCFE) AND (FEIDDocSerie = :AV11FEIDDocSerie) AND (FEIDDocNro = :AV12FEIDDocNro) AND (FEEMIRUCEmisor = :AV8FEEmiRucEmisor) AND (FETOTMntPagar = :AV13FETotMntTotal) ORDER BY EmpresaId, FEFechaAlta, FECabId", new String[] {"AV15EmpresaID", "AV10FEIDDocTipoCFE", "AV11FEIDDocSerie", "AV12FEIDDocNro", "AV8FEEmiRucEmisor", "AV13FETotMntTotal"})
				,new CursorDef("H003J3", "SELECT EmpresaId, EmpresaLogo_GXI, EmpresaRUC, EmpresaLogo FROM Empresa WHERE EmpresaId = :AV15EmpresaID ORDER BY EmpresaId", new String[] {"AV15EmpresaID"})
			};
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
				// Fills slots 0 to 14. EmpresaId (column 1), FEFechaAlta (column 8) and FECabId
				// (column 9) get no null flag, so these columns shift no slots.
				case 0 :
					((long[]) buf[0])[0] = rslt.getLong(1) ;
					((long[]) buf[1])[0] = rslt.getLong(2) ;
					((bool[]) buf[2])[0] = rslt.wasNull(2);
					((short[]) buf[3])[0] = rslt.getShort(3) ;
					((bool[]) buf[4])[0] = rslt.wasNull(3);
					((String[]) buf[5])[0] = rslt.getVarchar(4) ;
					((bool[]) buf[6])[0] = rslt.wasNull(4);
					((int[]) buf[7])[0] = rslt.getInt(5) ;
					((bool[]) buf[8])[0] = rslt.wasNull(5);
					((decimal[]) buf[9])[0] = rslt.getDecimal(6) ;
					((bool[]) buf[10])[0] = rslt.wasNull(6);
					((String[]) buf[11])[0] = rslt.getVarchar(7) ;
					((bool[]) buf[12])[0] = rslt.wasNull(7);
					((DateTime[]) buf[13])[0] = rslt.getGXDate(8) ;
					((long[]) buf[14])[0] = rslt.getLong(9) ;
					return;
				// Column 2 is EmpresaLogo_GXI. Column 4, EmpresaLogo, is read through getBLOBFile
				// into a string slot, and its null flag follows in slot 5.
				case 1 :
					((long[]) buf[0])[0] = rslt.getLong(1) ;
					((String[]) buf[1])[0] = rslt.getVarchar(2) ;
					((bool[]) buf[2])[0] = rslt.wasNull(2);
					((long[]) buf[3])[0] = rslt.getLong(3) ;
					((String[]) buf[4])[0] = rslt.getBLOBFile(4) ;
					((bool[]) buf[5])[0] = rslt.wasNull(4);
					return;
			}
		}
	}

}
