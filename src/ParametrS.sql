-- Tabela parametrów programu: symbol, wartość (tekst, NULL dozwolony), opis.
IF OBJECT_ID('zzs_Parametr') IS NULL
CREATE TABLE zzs_Parametr (
    par_Symbol varchar(20) NOT NULL PRIMARY KEY,
    par_Wartosc varchar(500) NULL,
    par_Opis varchar(255) NULL
);
GO
