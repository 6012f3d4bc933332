-- Driver database: Drivers/<Type>/database.db is made from this file by the build (sqlite3).
CREATE TABLE Fault (ID INTEGER PRIMARY KEY AUTOINCREMENT,FaultCode INTEGER,FaultName TEXT,FaultNameEn TEXT);
CREATE TABLE Param (ID INTEGER PRIMARY KEY AUTOINCREMENT,FunCode TEXT,ParaName TEXT,ParaNameEn TEXT,ParaNameRu TEXT,Def TEXT,NowVal  TEXT,SetVal TEXT,Dot  INTEGER,Min TEXT,Max  TEXT,CIndex INTEGER,FIndex INTEGER,Rank INTEGER);
CREATE TABLE EnumValue(ID INTEGER PRIMARY KEY AUTOINCREMENT,CIndex INTEGER,EnumValue INTEGER,EnumName TEXT,EnumNameEn TEXT);
