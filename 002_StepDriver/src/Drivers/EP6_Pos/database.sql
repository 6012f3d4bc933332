-- Driver database: Drivers/<Type>/database.db is made from this file by the build (sqlite3).
CREATE TABLE Fault (ID INTEGER PRIMARY KEY AUTOINCREMENT,FaultCode INTEGER,FaultName TEXT,FaultNameEn TEXT);
CREATE TABLE Param (ID INTEGER PRIMARY KEY AUTOINCREMENT,FunCode TEXT,ParaName TEXT,ParaNameEn TEXT,ParaNameRu TEXT,Def TEXT,NowVal  TEXT,SetVal TEXT,Dot  INTEGER,Min TEXT,Max  TEXT,CIndex INTEGER,FIndex INTEGER,Rank INTEGER);
CREATE TABLE EnumValue(ID INTEGER PRIMARY KEY AUTOINCREMENT,CIndex INTEGER,EnumValue INTEGER,EnumName TEXT,EnumNameEn TEXT);
-- IO parameters (DockIOPara, slave 2). FIndex is the register: Pxx.yy is xx*100+yy. Rank: bit 8 signed,
-- low bits 2 read-only. CIndex links an enum parameter to IOEnumValue, whose names keep the "value:name" form.
CREATE TABLE IOParam (ID INTEGER PRIMARY KEY AUTOINCREMENT,FunCode TEXT,ParaName TEXT,ParaNameEn TEXT,Def TEXT,NowVal TEXT,SetVal TEXT,Dot INTEGER,Min TEXT,Max TEXT,CIndex INTEGER,FIndex INTEGER,Rank INTEGER);
CREATE TABLE IOParamGroup (ID INTEGER PRIMARY KEY AUTOINCREMENT,"Group" TEXT,GroupName TEXT,GroupNameEn TEXT,SubGroup TEXT,SubGroupName TEXT,SubGroupNameEn TEXT);
CREATE TABLE IOEnumValue (ID INTEGER PRIMARY KEY AUTOINCREMENT,CIndex INTEGER,EnumValue INTEGER,EnumName TEXT,EnumNameEn TEXT);
INSERT INTO IOParamGroup ("Group",GroupName,GroupNameEn,SubGroup,SubGroupName,SubGroupNameEn) VALUES
('P0','数字输入输出','Digital IO','P05','数字输入','Digital inputs'),
('P0','数字输入输出','Digital IO','P06','数字输出','Digital outputs'),
('P1','模拟量','Analog','P10','模拟输入','Analog inputs');
INSERT INTO IOParam (FunCode,ParaName,ParaNameEn,Def,NowVal,SetVal,Dot,Min,Max,CIndex,FIndex,Rank) VALUES
('P05.00','DI1功能选择','DI1 function','1','1','---',0,'0','3',1,500,0),
('P05.01','DI2功能选择','DI2 function','2','2','---',0,'0','3',1,501,0),
('P05.02','DI1滤波时间(ms)','DI1 filter time(ms)','2','2','---',1,'0','100',0,502,0),
('P05.03','DI2滤波时间(ms)','DI2 filter time(ms)','2','2','---',1,'0','100',0,503,0),
('P06.00','DO1功能选择','DO1 function','1','1','---',0,'0','2',2,600,0),
('P06.01','DO1输出极性','DO1 polarity','0','0','---',0,'0','1',0,601,0),
('P10.00','AI1偏置(V)','AI1 offset(V)','0','0','---',2,'-10','10',0,1000,8),
('P10.01','AI1增益','AI1 gain','1','1','---',2,'0','100',0,1001,0),
('P10.02','AI1电压(V)','AI1 voltage(V)','0','0','---',2,'-10','10',0,1002,10);
INSERT INTO IOEnumValue (CIndex,EnumValue,EnumName,EnumNameEn) VALUES
(1,0,'0:无功能','0:None'),(1,1,'1:伺服使能','1:Servo on'),(1,2,'2:报警复位','2:Alarm reset'),(1,3,'3:正向超程','3:Forward limit'),
(2,0,'0:无功能','0:None'),(2,1,'1:伺服准备好','1:Servo ready'),(2,2,'2:报警输出','2:Alarm');
