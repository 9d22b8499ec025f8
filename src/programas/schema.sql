-- consultaonline's tables on PostgreSQL: the companies, their parameters and their electronic receipts (CFE).
CREATE TABLE IF NOT EXISTS Empresa (
	EmpresaId bigint NOT NULL PRIMARY KEY,
	EmpresaRUC bigint NOT NULL,
	EmpresaLogo bytea,
	EmpresaLogo_GXI varchar(2048)
);

-- Parameters of a company, such as URL_ANTERIOR and FECHA_FIN_ANTERIOR (dd/mm/yy).
CREATE TABLE IF NOT EXISTS EmpresaParm (
	EmpresaId bigint NOT NULL REFERENCES Empresa,
	EmpresaParmCodigo varchar(40) NOT NULL,
	EmpresaParmValor varchar(2048) NOT NULL,
	PRIMARY KEY (EmpresaId, EmpresaParmCodigo)
);

CREATE TABLE IF NOT EXISTS FECab (
	EmpresaId bigint NOT NULL REFERENCES Empresa,
	FEFechaAlta date NOT NULL,
	FECabId bigint NOT NULL,
	FEEMIRUCEmisor bigint,
	FEIDDocTipoCFE smallint,
	FEIDDocSerie varchar(2),
	FEIDDocNro integer,
	FETOTMntPagar numeric(18,2),
	FEHash varchar(100),
	PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId)
);
