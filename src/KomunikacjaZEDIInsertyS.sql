-- Parametry programu (dodawane tylko, gdy ich nie ma) oraz wersja struktury bazy danych.
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'KF', '', 'Katalog z fakturami (pliki XML do importu)' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'KF');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'KFZ', '', 'Katalog z fakturami zaimportowanymi' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'KFZ');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'KZ', '', 'Katalog z zamówieniami (pliki XML eksportu)' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'KZ');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'GLND', '', 'GLN miejsca dostawy' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'GLND');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'BladTow', 'False', 'Zapisywanie dokumentu mimo błędnych pozycji (True/False)' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'BladTow');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'ADFT', '', 'Adres serwera FTP' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'ADFT');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'LOG', '', 'Login do serwera FTP' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'LOG');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'HAS', '', 'Hasło do serwera FTP' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'HAS');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'FTKF', '', 'Katalog z fakturami na serwerze FTP' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'FTKF');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'FTKZ', '', 'Katalog z zamówieniami na serwerze FTP' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'FTKZ');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'SKUTEK', '0', 'Typ skutku magazynowego dokumentu (0 - wywołany, 1 - odłożony, 2 - wycofany)' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'SKUTEK');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'DokTyp', '0', 'Typ wystawianego dokumentu (0 - FZ, 1 - PZv)' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'DokTyp');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'TypKon', '0', 'Identyfikacja kontrahenta (0 - NIP, 1 - REGON (ILN))' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'TypKon');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'EPU', 'False', 'Usuwanie plików po eksporcie na serwer FTP (True/False)' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'EPU');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'IPU', 'False', 'Usuwanie plików z serwera FTP po imporcie (True/False)' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'IPU');
INSERT INTO zzs_Parametr (par_Symbol, par_Wartosc, par_Opis) SELECT 'DodKK', 'False', 'Szukanie towarów także po dodatkowych kodach kreskowych (True/False)' WHERE NOT EXISTS (SELECT 1 FROM zzs_Parametr WHERE par_Symbol = 'DodKK');
GO
DELETE FROM zzs_Wersja WHERE wer_ProgramId = 20;
INSERT INTO zzs_Wersja (wer_ProgramId, wer_Wersja) VALUES (20, '1.2.0');
GO
