-- The program database BIN/TalveLio.Common.System.sys (SQLite), built from this file at build time.
-- bin_TableInfo: the table catalogue DbManager reads (GetTableInfo); the rows the DAO jobs use.
CREATE TABLE bin_TableInfo (
	GroupId smallint, TableId smallint, NameJ varchar(64), TableName varchar(64), Ver integer,
	Opt varchar(16), Sort integer, PrimaryId smallint, HPrimaryId smallint, Syubetsu varchar(8),
	VerCatlogId smallint, TestFlag smallint, DspName varchar(64), DspNamePri varchar(64),
	CONSTRAINT bin_TableInfo_PKey PRIMARY KEY (TableId));
INSERT INTO bin_TableInfo VALUES (7, 703, 'CTL_年度管理', 'CTL_NendoKanri', 2009001, '', 703, 0, 0, '', 0, 0, '', '');
INSERT INTO bin_TableInfo VALUES (7, 715, 'CTL_データベース管理', 'CTL_DataBaseKanri', 2009001, '', 715, 0, 0, '', 0, 0, '', '');
