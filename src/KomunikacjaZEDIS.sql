-- Wersja struktury bazy danych programu.
IF OBJECT_ID('zzs_Wersja') IS NULL
CREATE TABLE zzs_Wersja (
    wer_ProgramId int NOT NULL PRIMARY KEY,
    wer_Wersja varchar(20) NOT NULL
);
GO
-- Id towaru o podanym podstawowym kodzie kreskowym, a gdy @BracDodatkowe = 1 także o podanym
-- dodatkowym kodzie kreskowym; 0, gdy towaru nie ma.
IF OBJECT_ID('zzs_ie_TowarIdPobierz') IS NOT NULL
DROP PROCEDURE zzs_ie_TowarIdPobierz;
GO
CREATE PROCEDURE zzs_ie_TowarIdPobierz
    @tw_PodstKodKresk varchar(20),
    @BracDodatkowe bit
AS
SELECT COALESCE(
    (SELECT MIN(tw_Id) FROM tw__Towar WHERE tw_PodstKodKresk = @tw_PodstKodKresk),
    (SELECT MIN(kk_IdTowar) FROM tw_KodKreskowy WHERE kk_Kod = @tw_PodstKodKresk AND @BracDodatkowe = 1),
    0) AS tw_Id;
GO
