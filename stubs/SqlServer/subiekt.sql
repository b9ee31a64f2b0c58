-- Stand-in for the database of the Subiekt GT ERP (InsERT): only the tables and columns that the add-on
-- (src/) and the Sfera stand-in (stubs/InsERT) use, with a small demo company: suppliers, products,
-- purchase orders (ZD), payment forms and one operator. Plain SQL accepted by SQL Server and the
-- TDS->SQLite stand-in; batches split by lines GO. No IDENTITY: new rows get MAX(id) + 1.

-- Operatorzy (uz_Identyfikator - nazwa logowania)
CREATE TABLE pd_Uzytkownik (
    uz_Id int NOT NULL PRIMARY KEY,
    uz_Identyfikator varchar(20) NULL,
    uz_Nazwisko varchar(50) NULL,
    uz_Haslo varchar(50) NULL
);
-- Państwa
CREATE TABLE sl_Panstwo (
    pa_Id int NOT NULL PRIMARY KEY,
    pa_Nazwa varchar(50) NULL,
    pa_KodPanstwaUE varchar(2) NULL
);
-- Dane rejestrowe podmiotu (firmy prowadzącej bazę)
CREATE TABLE pd__Podmiot (
    pd_Id int NOT NULL PRIMARY KEY,
    pd_Nazwa varchar(50) NULL,
    pd_SadRejestrowy varchar(255) NULL,
    pd_KRS varchar(20) NULL,
    pd_Kapital varchar(50) NULL
);
-- Adresy: adr_TypAdresu 1 - adres główny kontrahenta (adr_IdObiektu = kh_Id), 2 - adres podmiotu (= pd_Id)
CREATE TABLE adr__Ewid (
    adr_Id int NOT NULL PRIMARY KEY,
    adr_IdObiektu int NULL,
    adr_TypAdresu int NULL,
    adr_Symbol varchar(20) NULL,
    adr_Nazwa varchar(50) NULL,
    adr_NazwaPelna varchar(255) NULL,
    adr_NIP varchar(20) NULL,
    adr_Adres varchar(60) NULL,
    adr_Kod varchar(8) NULL,
    adr_Miejscowosc varchar(40) NULL,
    adr_IdPanstwo int NULL
);
CREATE TABLE kh__Kontrahent (
    kh_Id int NOT NULL PRIMARY KEY,
    kh_REGON varchar(20) NULL
);
CREATE TABLE tw__Towar (
    tw_Id int NOT NULL PRIMARY KEY,
    tw_Symbol varchar(20) NULL,
    tw_Nazwa varchar(50) NULL,
    tw_PodstKodKresk varchar(20) NULL,
    tw_DostSymbol varchar(20) NULL,
    tw_JednMiary varchar(10) NULL,
    tw_StawkaVat decimal(5,2) NULL,
    tw_CenaZakupu money NULL,
    tw_Zablokowany bit NULL
);
-- Dodatkowe kody kreskowe towarów
CREATE TABLE tw_KodKreskowy (
    kk_Id int NOT NULL PRIMARY KEY,
    kk_IdTowar int NULL,
    kk_Kod varchar(20) NULL
);
-- Formy płatności: fp_Typ 0 - przelew (kredyt), 1 - gotówka, 2 - karta
CREATE TABLE sl_FormaPlatnosci (
    fp_Id int NOT NULL PRIMARY KEY,
    fp_Nazwa varchar(50) NULL,
    fp_Typ int NULL
);
-- Dokumenty: dok_Typ 1 - FZ, 10 - PZ, 15 - ZD (zamówienie do dostawcy)
CREATE TABLE dok__Dokument (
    dok_Id int NOT NULL PRIMARY KEY,
    dok_Typ int NULL,
    dok_Nr int NULL,
    dok_NrPelny varchar(30) NULL,
    dok_NrPelnyOryg varchar(30) NULL,
    dok_DataWyst datetime NULL,
    dok_DataMag datetime NULL,
    dok_DataOtrzym datetime NULL,
    dok_TerminRealizacji datetime NULL,
    dok_PlatTermin datetime NULL,
    dok_PlatnikId int NULL,
    dok_OdbiorcaId int NULL,
    dok_Status int NULL,
    dok_WartNetto money NULL,
    dok_WartVat money NULL,
    dok_WartBrutto money NULL,
    dok_Waluta varchar(3) NULL,
    dok_Uwagi varchar(500) NULL,
    dok_KwGotowka money NULL,
    dok_KwKarta money NULL,
    dok_KartaId int NULL,
    dok_KwKredyt money NULL,
    dok_KredytId int NULL,
    dok_KwRaty money NULL
);
-- Pozycje dokumentów (ob_DokHanId = dok_Id, ob_TowId = tw_Id)
CREATE TABLE dok_Pozycja (
    ob_Id int NOT NULL PRIMARY KEY,
    ob_DokHanId int NULL,
    ob_TowId int NULL,
    ob_Lp int NULL,
    ob_Ilosc decimal(18,4) NULL,
    ob_Jm varchar(10) NULL,
    ob_CenaNetto money NULL,
    ob_CenaBrutto money NULL,
    ob_Rabat decimal(5,2) NULL,
    ob_VatProc decimal(5,2) NULL,
    ob_WartNetto money NULL,
    ob_WartVat money NULL,
    ob_WartBrutto money NULL
);
GO

INSERT INTO pd_Uzytkownik (uz_Id, uz_Identyfikator, uz_Nazwisko, uz_Haslo) VALUES (1, 'Szef', 'Szef', 'demo');

INSERT INTO sl_Panstwo (pa_Id, pa_Nazwa, pa_KodPanstwaUE) VALUES (1, 'Polska', 'PL');
INSERT INTO sl_Panstwo (pa_Id, pa_Nazwa, pa_KodPanstwaUE) VALUES (2, 'Niemcy', 'DE');

INSERT INTO pd__Podmiot (pd_Id, pd_Nazwa, pd_SadRejestrowy, pd_KRS, pd_Kapital) VALUES (1, 'Sklep Demo', 'Sąd Rejonowy Poznań - Nowe Miasto i Wilda w Poznaniu, VIII Wydział Gospodarczy Krajowego Rejestru Sądowego', 'KRS 0000123456', 'kapitał zakładowy 50 000,00 zł');

INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Symbol, adr_Nazwa, adr_NazwaPelna, adr_NIP, adr_Adres, adr_Kod, adr_Miejscowosc, adr_IdPanstwo) VALUES (1, 1, 2, 'SKLEP', 'Sklep Demo', 'Sklep Demo Sp. z o.o.', '779-234-56-74', 'ul. Przykładowa 1', '60-001', 'Poznań', 1);
INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Symbol, adr_Nazwa, adr_NazwaPelna, adr_NIP, adr_Adres, adr_Kod, adr_Miejscowosc, adr_IdPanstwo) VALUES (2, 1, 1, 'ELEKTRO', 'Elektro-Hurt', 'Elektro-Hurt Sp. z o.o.', '525-123-45-60', 'ul. Hurtowa 5', '00-950', 'Warszawa', 1);
INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Symbol, adr_Nazwa, adr_NazwaPelna, adr_NIP, adr_Adres, adr_Kod, adr_Miejscowosc, adr_IdPanstwo) VALUES (3, 2, 1, 'SWIATLO', 'Oświetlenie Plus', 'Oświetlenie Plus S.A.', '113-012-34-57', 'ul. Świetlna 12', '30-001', 'Kraków', 1);
INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Symbol, adr_Nazwa, adr_NazwaPelna, adr_NIP, adr_Adres, adr_Kod, adr_Miejscowosc, adr_IdPanstwo) VALUES (4, 3, 1, 'KABLE', 'Kable Nord', 'Kable Nord Sp. z o.o.', '583-000-12-38', 'ul. Portowa 8', '80-001', 'Gdańsk', 1);

INSERT INTO kh__Kontrahent (kh_Id, kh_REGON) VALUES (1, '141234562');
INSERT INTO kh__Kontrahent (kh_Id, kh_REGON) VALUES (2, '630123456');
INSERT INTO kh__Kontrahent (kh_Id, kh_REGON) VALUES (3, '270456788');

INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_PodstKodKresk, tw_DostSymbol, tw_JednMiary, tw_StawkaVat, tw_CenaZakupu, tw_Zablokowany) VALUES (1, 'KAB-YDY315', 'Kabel YDY 3x1,5', '5901234100014', 'EH-YDY315', 'm', 23, 2.10, 0);
INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_PodstKodKresk, tw_DostSymbol, tw_JednMiary, tw_StawkaVat, tw_CenaZakupu, tw_Zablokowany) VALUES (2, 'PRZ-YKY410', 'Przewód ziemny YKY 4x10', '5901234100021', 'KN-YKY410', 'km', 23, 9500.00, 0);
INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_PodstKodKresk, tw_DostSymbol, tw_JednMiary, tw_StawkaVat, tw_CenaZakupu, tw_Zablokowany) VALUES (3, 'GNI-2X', 'Gniazdo podwójne białe', '5901234100038', 'EH-GN2B', 'szt.', 23, 8.50, 0);
INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_PodstKodKresk, tw_DostSymbol, tw_JednMiary, tw_StawkaVat, tw_CenaZakupu, tw_Zablokowany) VALUES (4, 'WYL-1', 'Wyłącznik pojedynczy (wycofany)', '5901234100045', 'EH-WYL1', 'szt.', 23, 6.00, 1);
INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_PodstKodKresk, tw_DostSymbol, tw_JednMiary, tw_StawkaVat, tw_CenaZakupu, tw_Zablokowany) VALUES (5, 'LED-9W', 'Żarówka LED 9W E27', '5901234100052', 'OP-LED9', 'szt.', 23, 7.20, 0);

INSERT INTO tw_KodKreskowy (kk_Id, kk_IdTowar, kk_Kod) VALUES (1, 3, '5909999000037');

INSERT INTO sl_FormaPlatnosci (fp_Id, fp_Nazwa, fp_Typ) VALUES (1, 'Gotówka', 1);
INSERT INTO sl_FormaPlatnosci (fp_Id, fp_Nazwa, fp_Typ) VALUES (2, 'Przelew 14 dni', 0);
INSERT INTO sl_FormaPlatnosci (fp_Id, fp_Nazwa, fp_Typ) VALUES (3, 'Karta płatnicza', 2);

INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_NrPelnyOryg, dok_DataWyst, dok_DataMag, dok_DataOtrzym, dok_TerminRealizacji, dok_PlatTermin, dok_PlatnikId, dok_OdbiorcaId, dok_Status, dok_WartNetto, dok_WartVat, dok_WartBrutto, dok_Waluta, dok_Uwagi, dok_KwGotowka, dok_KwKarta, dok_KartaId, dok_KwKredyt, dok_KredytId, dok_KwRaty) VALUES (1, 15, 1, 'ZD 1/2024', '', '2024-05-06 10:00:00.000', '2024-05-06 10:00:00.000', NULL, '2024-05-13 00:00:00.000', NULL, 1, 1, 0, 371.60, 85.47, 457.07, 'PLN', 'Dostawa do magazynu głównego', 0, 0, NULL, 0, NULL, 0);
INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_NrPelnyOryg, dok_DataWyst, dok_DataMag, dok_DataOtrzym, dok_TerminRealizacji, dok_PlatTermin, dok_PlatnikId, dok_OdbiorcaId, dok_Status, dok_WartNetto, dok_WartVat, dok_WartBrutto, dok_Waluta, dok_Uwagi, dok_KwGotowka, dok_KwKarta, dok_KartaId, dok_KwKredyt, dok_KredytId, dok_KwRaty) VALUES (2, 15, 2, 'ZD 2/2024', '', '2024-05-20 12:30:00.000', '2024-05-20 12:30:00.000', NULL, '2024-05-27 00:00:00.000', NULL, 2, 2, 0, 360.00, 82.80, 442.80, 'PLN', '', 0, 0, NULL, 0, NULL, 0);
INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_NrPelnyOryg, dok_DataWyst, dok_DataMag, dok_DataOtrzym, dok_TerminRealizacji, dok_PlatTermin, dok_PlatnikId, dok_OdbiorcaId, dok_Status, dok_WartNetto, dok_WartVat, dok_WartBrutto, dok_Waluta, dok_Uwagi, dok_KwGotowka, dok_KwKarta, dok_KartaId, dok_KwKredyt, dok_KredytId, dok_KwRaty) VALUES (3, 15, 3, 'ZD 3/2024', '', '2024-05-20 14:00:00.000', '2024-05-20 14:00:00.000', NULL, '2024-05-31 00:00:00.000', NULL, 3, 3, 0, 4960.00, 1140.80, 6100.80, 'PLN', 'Kable na budowę', 0, 0, NULL, 0, NULL, 0);
INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_NrPelnyOryg, dok_DataWyst, dok_DataMag, dok_DataOtrzym, dok_TerminRealizacji, dok_PlatTermin, dok_PlatnikId, dok_OdbiorcaId, dok_Status, dok_WartNetto, dok_WartVat, dok_WartBrutto, dok_Waluta, dok_Uwagi, dok_KwGotowka, dok_KwKarta, dok_KartaId, dok_KwKredyt, dok_KredytId, dok_KwRaty) VALUES (4, 1, 1, 'FZ 1/2024', 'FV 345/05/2024', '2024-05-20 09:00:00.000', '2024-05-20 09:00:00.000', '2024-05-20 09:00:00.000', NULL, '2024-06-03 00:00:00.000', 1, 1, 0, 210.00, 48.30, 258.30, 'PLN', '', 0, 0, NULL, 258.30, 2, 0);

INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_TowId, ob_Lp, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Rabat, ob_VatProc, ob_WartNetto, ob_WartVat, ob_WartBrutto) VALUES (1, 1, 1, 1, 100, 'm', 2.10, 2.58, 0, 23, 210.00, 48.30, 258.30);
INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_TowId, ob_Lp, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Rabat, ob_VatProc, ob_WartNetto, ob_WartVat, ob_WartBrutto) VALUES (2, 1, 3, 2, 20, 'szt.', 8.08, 9.94, 5, 23, 161.60, 37.17, 198.77);
INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_TowId, ob_Lp, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Rabat, ob_VatProc, ob_WartNetto, ob_WartVat, ob_WartBrutto) VALUES (3, 2, 5, 1, 50, 'szt.', 7.20, 8.86, 0, 23, 360.00, 82.80, 442.80);
INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_TowId, ob_Lp, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Rabat, ob_VatProc, ob_WartNetto, ob_WartVat, ob_WartBrutto) VALUES (4, 3, 2, 1, 0.5, 'km', 9500.00, 11685.00, 0, 23, 4750.00, 1092.50, 5842.50);
INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_TowId, ob_Lp, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Rabat, ob_VatProc, ob_WartNetto, ob_WartVat, ob_WartBrutto) VALUES (5, 3, 1, 2, 100, 'm', 2.10, 2.58, 0, 23, 210.00, 48.30, 258.30);
INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_TowId, ob_Lp, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Rabat, ob_VatProc, ob_WartNetto, ob_WartVat, ob_WartBrutto) VALUES (6, 4, 1, 1, 100, 'm', 2.10, 2.58, 0, 23, 210.00, 48.30, 258.30);
GO
