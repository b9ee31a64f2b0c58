// Stand-in for Subiekt GT's Sfera API (COM, namespace InsERT): purchase documents (FZ, PZ) with their
// positions, totals and payments, numbered and written to dok__Dokument and dok_Pozycja on Zapisz.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace InsERT
{
    /// <summary>
    /// Status dokumentu (wartości zapisywane w dok_Status są własne dla zastępnika).
    /// </summary>
    public enum SubiektDokumentStatusEnum
    {
        gtaSubiektDokumentStatusZero = 0,
        gtaSubiektDokumentStatusZablokowany = 1,
        gtaSubiektDokumentStatusWszedl = 2
    }

    /// <summary>
    /// Tworzy nowe dokumenty.
    /// </summary>
    public class SuDokumentyManager
    {
        readonly Subiekt vrcSubiekt;

        internal SuDokumentyManager(Subiekt vrpSubiekt)
        {
            vrcSubiekt = vrpSubiekt;
        }

        /// <summary>Nowa faktura zakupu.</summary>
        public SuDokument DodajFZ()
        {
            return new SuDokument(vrcSubiekt, 1, "FZ");
        }

        /// <summary>Nowe przyjęcie zewnętrzne (z wartością).</summary>
        public SuDokument DodajPZv()
        {
            return new SuDokument(vrcSubiekt, 10, "PZ");
        }
    }

    /// <summary>
    /// Dokument w edycji; trafia do bazy dopiero przy Zapisz.
    /// </summary>
    public class SuDokument
    {
        readonly Subiekt vrcSubiekt;
        readonly int vrcTyp;
        readonly string vrcSymbol;
        decimal vrcWartoscNetto;

        internal SuDokument(Subiekt vrpSubiekt, int vrpTyp, string vrpSymbol)
        {
            vrcSubiekt = vrpSubiekt;
            vrcTyp = vrpTyp;
            vrcSymbol = vrpSymbol;
            Pozycje = new SuPozycje(vrpSubiekt);
            AutoPrzeliczanie = true;
            DataWystawienia = DateTime.Today;
            StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWszedl;
        }

        public int KontrahentId { get; set; }
        public int OdbiorcaId { get; set; }
        /// <summary>Gdy true, Zapisz sam przelicza dokument.</summary>
        public bool AutoPrzeliczanie { get; set; }
        public string NumerOryginalny { get; set; }
        public DateTime DataWystawienia { get; set; }
        public SubiektDokumentStatusEnum StatusDokumentu { get; set; }
        public SuPozycje Pozycje { get; private set; }

        public decimal WartoscBrutto { get; private set; }

        public decimal PlatnoscGotowkaKwota { get; set; }
        public decimal PlatnoscKartaKwota { get; set; }
        public decimal PlatnoscRatyKwota { get; set; }
        public decimal PlatnoscKredytKwota { get; set; }
        /// <summary>Forma płatności (fp_Id) części kartą.</summary>
        public int PlatnoscKartaId { get; set; }
        /// <summary>Forma płatności (fp_Id) części w kredycie.</summary>
        public int PlatnoscKredytId { get; set; }

        /// <summary>
        /// Liczy wartości pozycji i dokumentu; gotówka pokrywa to, czego nie pokrywają inne płatności.
        /// </summary>
        public void Przelicz()
        {
            vrcWartoscNetto = 0;
            WartoscBrutto = 0;
            foreach (SuPozycja vrlPozycja in Pozycje.vrcLista)
            {
                vrlPozycja.Przelicz();
                vrcWartoscNetto += vrlPozycja.vrcWartoscNetto;
                WartoscBrutto += vrlPozycja.vrcWartoscBrutto;
            }
            PlatnoscGotowkaKwota = Math.Max(0, WartoscBrutto - PlatnoscKartaKwota - PlatnoscRatyKwota - PlatnoscKredytKwota);
        }

        /// <summary>
        /// Nadaje numer (licznik dla typu i roku, np. "FZ 1/2026") i zapisuje nagłówek z pozycjami.
        /// </summary>
        public void Zapisz()
        {
            if (KontrahentId == 0)
            {
                throw new InvalidOperationException("Nie wskazano kontrahenta dokumentu.");
            }
            if (AutoPrzeliczanie)
            {
                Przelicz();
            }

            using (SqlConnection vrlPolaczenie = vrcSubiekt.Polacz())
            {
                string vrlRok = DataWystawienia.Year.ToString();
                int vrlNr = Convert.ToInt32(Subiekt.Polecenie(vrlPolaczenie,
                    "SELECT ISNULL(MAX(dok_Nr), 0) + 1 FROM dok__Dokument WHERE dok_Typ = @Typ AND dok_NrPelny LIKE @Rok",
                    "@Typ", vrcTyp, "@Rok", "%/" + vrlRok).ExecuteScalar());
                int vrlDokId = Subiekt.NowyId(vrlPolaczenie, "dok__Dokument", "dok_Id");

                Subiekt.Wykonaj(vrlPolaczenie,
                    "INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_NrPelnyOryg, dok_DataWyst, " +
                    "dok_PlatnikId, dok_OdbiorcaId, dok_Status, dok_WartNetto, dok_WartVat, dok_WartBrutto, " +
                    "dok_KwGotowka, dok_KwKarta, dok_KwKredyt, dok_KwRaty, dok_KartaId, dok_KredytId) VALUES " +
                    "(@Id, @Typ, @Nr, @NrPelny, @NrOryg, @DataWyst, @Platnik, @Odbiorca, @Status, @Netto, @Vat, @Brutto, " +
                    "@Gotowka, @Karta, @Kredyt, @Raty, @KartaId, @KredytId)",
                    "@Id", vrlDokId, "@Typ", vrcTyp, "@Nr", vrlNr, "@NrPelny", vrcSymbol + " " + vrlNr + "/" + vrlRok,
                    "@NrOryg", NumerOryginalny, "@DataWyst", DataWystawienia, "@Platnik", KontrahentId,
                    "@Odbiorca", OdbiorcaId == 0 ? (object)null : OdbiorcaId, "@Status", (int)StatusDokumentu,
                    "@Netto", vrcWartoscNetto, "@Vat", WartoscBrutto - vrcWartoscNetto, "@Brutto", WartoscBrutto,
                    "@Gotowka", PlatnoscGotowkaKwota, "@Karta", PlatnoscKartaKwota, "@Kredyt", PlatnoscKredytKwota,
                    "@Raty", PlatnoscRatyKwota, "@KartaId", PlatnoscKartaId == 0 ? (object)null : PlatnoscKartaId,
                    "@KredytId", PlatnoscKredytId == 0 ? (object)null : PlatnoscKredytId);

                // Only the header and position rows are written here, with no change to stock
                // levels; in Subiekt GT, saving a PZ raises the stock of its goods.
                int vrlLp = 0;
                foreach (SuPozycja vrlPozycja in Pozycje.vrcLista)
                {
                    Subiekt.Wykonaj(vrlPolaczenie,
                        "INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_Lp, ob_TowId, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, " +
                        "ob_Rabat, ob_WartNetto, ob_WartVat, ob_WartBrutto, ob_VatProc) VALUES " +
                        "(@Id, @DokId, @Lp, @TowId, @Ilosc, @Jm, @CenaNetto, @CenaBrutto, 0, @WartNetto, @WartVat, @WartBrutto, @VatProc)",
                        "@Id", Subiekt.NowyId(vrlPolaczenie, "dok_Pozycja", "ob_Id"), "@DokId", vrlDokId, "@Lp", ++vrlLp,
                        "@TowId", vrlPozycja.vrcTowarId, "@Ilosc", vrlPozycja.IloscJm, "@Jm", vrlPozycja.vrcJm,
                        "@CenaNetto", vrlPozycja.CenaNettoPrzedRabatem, "@CenaBrutto", vrlPozycja.vrcCenaBrutto,
                        "@WartNetto", vrlPozycja.vrcWartoscNetto,
                        "@WartVat", vrlPozycja.vrcWartoscBrutto - vrlPozycja.vrcWartoscNetto, "@WartBrutto", vrlPozycja.vrcWartoscBrutto,
                        "@VatProc", vrlPozycja.vrcStawkaVat);
                }
            }
        }
    }

    /// <summary>
    /// Pozycje dokumentu.
    /// </summary>
    public class SuPozycje
    {
        readonly Subiekt vrcSubiekt;
        internal readonly List<SuPozycja> vrcLista = new List<SuPozycja>();

        internal SuPozycje(Subiekt vrpSubiekt)
        {
            vrcSubiekt = vrpSubiekt;
        }

        /// <summary>
        /// Dodaje pozycję towaru o podanym tw_Id: ilość 1, cena z kartoteki towaru.
        /// </summary>
        public object Dodaj(object vrpTowarId)
        {
            SuPozycja vrlPozycja = new SuPozycja();
            vrlPozycja.vrcTowarId = Convert.ToInt32(vrpTowarId);
            using (SqlConnection vrlPolaczenie = vrcSubiekt.Polacz())
            using (SqlDataReader vrlCzytnik = Subiekt.Polecenie(vrlPolaczenie,
                "SELECT tw_JednMiary, ISNULL(tw_CenaZakupu, 0), ISNULL(tw_StawkaVat, 0) FROM tw__Towar WHERE tw_Id = @Id",
                "@Id", vrlPozycja.vrcTowarId).ExecuteReader())
            {
                if (!vrlCzytnik.Read())
                {
                    throw new ArgumentException("Nie znaleziono towaru o identyfikatorze " + vrlPozycja.vrcTowarId + ".");
                }
                vrlPozycja.vrcJm = vrlCzytnik.IsDBNull(0) ? "szt." : vrlCzytnik.GetString(0);
                vrlPozycja.CenaNettoPrzedRabatem = Convert.ToDecimal(vrlCzytnik.GetValue(1));
                vrlPozycja.vrcStawkaVat = Convert.ToDecimal(vrlCzytnik.GetValue(2));
            }
            vrlPozycja.IloscJm = 1;
            vrcLista.Add(vrlPozycja);
            return vrlPozycja;
        }
    }

    /// <summary>
    /// Pozycja dokumentu.
    /// </summary>
    public class SuPozycja
    {
        internal int vrcTowarId;
        internal string vrcJm;
        internal decimal vrcStawkaVat, vrcCenaBrutto, vrcWartoscNetto, vrcWartoscBrutto;

        internal SuPozycja()
        {
        }

        public decimal IloscJm { get; set; }
        public decimal CenaNettoPrzedRabatem { get; set; }

        internal void Przelicz()
        {
            decimal vrlMnoznik = 1 + vrcStawkaVat / 100;
            vrcCenaBrutto = Math.Round(CenaNettoPrzedRabatem * vrlMnoznik, 2);
            vrcWartoscNetto = Math.Round(IloscJm * CenaNettoPrzedRabatem, 2);
            vrcWartoscBrutto = Math.Round(vrcWartoscNetto * vrlMnoznik, 2);
        }
    }
}
