-- Tabela wariantów (układów) siatek: okno, operator, nazwa wariantu, wariant domyślny, układ siatki.
IF OBJECT_ID('zzs_Wariant') IS NULL
CREATE TABLE zzs_Wariant (
    wa_Okno int NOT NULL,
    wa_Uzytkownik int NOT NULL,
    wa_Nazwa varchar(100) NOT NULL,
    wa_Domyslny bit NOT NULL,
    wa_Uklad varchar(8000) NULL,
    PRIMARY KEY (wa_Okno, wa_Uzytkownik, wa_Nazwa)
);
GO
