-- The program database BIN/TalveLio.Common.System.sys (SQLite), built from this file at build time.
-- bin_TableInfo: the table catalogue DbManager reads (GetTableInfo); the rows the DAO jobs use.
CREATE TABLE bin_TableInfo (
	GroupId smallint, TableId smallint, NameJ varchar(64), TableName varchar(64), Ver integer,
	Opt varchar(16), Sort integer, PrimaryId smallint, HPrimaryId smallint, Syubetsu varchar(8),
	VerCatlogId smallint, TestFlag smallint, DspName varchar(64), DspNamePri varchar(64),
	CONSTRAINT bin_TableInfo_PKey PRIMARY KEY (TableId));
INSERT INTO bin_TableInfo VALUES (7, 703, 'CTL_年度管理', 'CTL_NendoKanri', 2009001, '', 703, 0, 0, '', 0, 0, '', '');
INSERT INTO bin_TableInfo VALUES (7, 715, 'CTL_データベース管理', 'CTL_DataBaseKanri', 2009001, '', 715, 0, 0, '', 0, 0, '', '');
-- bin_TableList_K (国営), _H (補助), _A (Briladex) and _D (TABLELIST_D): which tables each function takes
-- (TableListInfo). ListAry1 to 3 are the lists of the site levels 1 to 3 (拠点レベル), one character per
-- function id (from 1): 1 and 9 yes, 2 on the server only, 3 locally only, 5 and 6 on server type 1 or 2,
-- 8 the primary only, A and 0 no. Function 20 (install) reads character 12 of ListAry2.
CREATE TABLE bin_TableList_K (TableId smallint, ListAry1 varchar(100), ListAry2 varchar(100), ListAry3 varchar(100),
	CONSTRAINT bin_TableList_K_PKey PRIMARY KEY (TableId));
CREATE TABLE bin_TableList_H AS SELECT * FROM bin_TableList_K;
CREATE TABLE bin_TableList_A AS SELECT * FROM bin_TableList_K;
CREATE TABLE bin_TableList_D AS SELECT * FROM bin_TableList_K;
INSERT INTO bin_TableList_K VALUES (703, '111111111111', '1238569A0111', 'AAAAAAAAAAAA'), (715, '111111111111', 'A1111111111A', 'AAAAAAAAAAAA');
INSERT INTO bin_TableList_H VALUES (703, '111111111111', '999999999999', 'AAAAAAAAAAAA'), (715, '111111111111', '999999999999', 'AAAAAAAAAAAA');
INSERT INTO bin_TableList_A VALUES (703, '888888888888', 'AAAAAAAAAAAA', '222222222222'), (715, '888888888888', 'AAAAAAAAAAAA', '222222222222');
INSERT INTO bin_TableList_D VALUES (703, '111111111111', 'AAAAAAAAAAAA', 'AAAAAAAAAAAA'), (715, '111111111111', 'AAAAAAAAAAAA', 'AAAAAAAAAAAA');
