// Stand-in for Subiekt GT's Sfera API (COM, namespace InsERT): products read by id or barcode, created,
// given barcodes and saved to tw__Towar and tw_KodKreskowy; Wyswietl shows a small product card.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace InsERT
{
    /// <summary>
    /// Wczytuje i tworzy towary.
    /// </summary>
    public class TowaryManager
    {
        readonly Subiekt vrcSubiekt;

        internal TowaryManager(Subiekt vrpSubiekt)
        {
            vrcSubiekt = vrpSubiekt;
        }

        /// <summary>
        /// Wczytuje towar po tw_Id (liczba) albo po kodzie kreskowym (tekst: podstawowy, potem dodatkowe).
        /// </summary>
        public Towar WczytajTowar(object vrpTowar)
        {
            object vrlId = vrpTowar is string
                ? vrcSubiekt.Skalar("SELECT ISNULL((SELECT MIN(tw_Id) FROM tw__Towar WHERE tw_PodstKodKresk = @Kod), " +
                    "(SELECT MIN(kk_IdTowar) FROM tw_KodKreskowy WHERE kk_Kod = @Kod))", "@Kod", vrpTowar)
                : vrpTowar;
            Towar vrlTowar = new Towar(vrcSubiekt);
            if (vrlId == null || !vrlTowar.Wczytaj(Convert.ToInt32(vrlId)))
            {
                throw new ArgumentException("Nie znaleziono towaru: " + vrpTowar + ".");
            }
            return vrlTowar;
        }

        /// <summary>
        /// Nowy, jeszcze niezapisany towar (Identyfikator pusty).
        /// </summary>
        public Towar DodajTowar()
        {
            return new Towar(vrcSubiekt);
        }
    }

    /// <summary>
    /// Lista towarów (import tylko ją deklaruje).
    /// </summary>
    public class TowaryLista
    {
        internal TowaryLista()
        {
        }
    }

    /// <summary>
    /// Towar w edycji; zmiany trafiają do bazy przy Zapisz.
    /// </summary>
    public class Towar
    {
        readonly Subiekt vrcSubiekt;
        internal int vrcId;

        internal Towar(Subiekt vrpSubiekt)
        {
            vrcSubiekt = vrpSubiekt;
            KodyKreskowe = new TwKodyKreskowe();
            Zakupy = new TwZakupy(this);
            Nazwa = "";
            Symbol = "";
        }

        /// <summary>tw_Id zapisanego towaru; pusty tekst, dopóki towar nie został zapisany.</summary>
        public object Identyfikator { get { return vrcId == 0 ? (object)"" : vrcId; } }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        /// <summary>Cena zakupu w kartotece towaru.</summary>
        public decimal CenaKartotekowa { get; set; }
        public TwKodyKreskowe KodyKreskowe { get; private set; }
        public TwZakupy Zakupy { get; private set; }

        internal Subiekt Subiekt { get { return vrcSubiekt; } }

        internal bool Wczytaj(int vrpId)
        {
            using (SqlConnection vrlPolaczenie = vrcSubiekt.Polacz())
            using (SqlDataReader vrlCzytnik = Subiekt.Polecenie(vrlPolaczenie,
                "SELECT tw_Symbol, tw_Nazwa, tw_PodstKodKresk, ISNULL(tw_CenaZakupu, 0) FROM tw__Towar WHERE tw_Id = @Id",
                "@Id", vrpId).ExecuteReader())
            {
                if (!vrlCzytnik.Read())
                {
                    return false;
                }
                vrcId = vrpId;
                Symbol = vrlCzytnik.IsDBNull(0) ? "" : vrlCzytnik.GetString(0);
                Nazwa = vrlCzytnik.IsDBNull(1) ? "" : vrlCzytnik.GetString(1);
                KodyKreskowe.Podstawowy = vrlCzytnik.IsDBNull(2) ? "" : vrlCzytnik.GetString(2);
                CenaKartotekowa = Convert.ToDecimal(vrlCzytnik.GetValue(3));
                return true;
            }
        }

        /// <summary>
        /// Zapisuje towar (nowy dostaje tw_Id) i dodane kody kreskowe. Symbol i nazwa są wymagane.
        /// </summary>
        public void Zapisz()
        {
            if (Symbol.Trim() == "" || Nazwa.Trim() == "")
            {
                throw new InvalidOperationException("Podaj symbol i nazwę towaru.");
            }
            using (SqlConnection vrlPolaczenie = vrcSubiekt.Polacz())
            {
                object[] vrlWartosci = { "@Symbol", Symbol, "@Nazwa", Nazwa, "@Kod", KodyKreskowe.Podstawowy,
                    "@Cena", CenaKartotekowa, "@Id", vrcId };
                if (vrcId == 0)
                {
                    vrlWartosci[9] = Subiekt.NowyId(vrlPolaczenie, "tw__Towar", "tw_Id");
                    Subiekt.Wykonaj(vrlPolaczenie,
                        "INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_PodstKodKresk, tw_CenaZakupu, tw_Zablokowany, tw_JednMiary, tw_StawkaVat) " +
                        "VALUES (@Id, @Symbol, @Nazwa, @Kod, @Cena, 0, 'szt.', 23)", vrlWartosci);
                }
                else
                {
                    Subiekt.Wykonaj(vrlPolaczenie,
                        "UPDATE tw__Towar SET tw_Symbol = @Symbol, tw_Nazwa = @Nazwa, tw_PodstKodKresk = @Kod, tw_CenaZakupu = @Cena WHERE tw_Id = @Id",
                        vrlWartosci);
                }
                vrcId = (int)vrlWartosci[9];

                foreach (string vrlKod in KodyKreskowe.vrcDodane)
                {
                    Subiekt.Wykonaj(vrlPolaczenie, "INSERT INTO tw_KodKreskowy (kk_Id, kk_IdTowar, kk_Kod) VALUES (@Id, @TowId, @Kod)",
                        "@Id", Subiekt.NowyId(vrlPolaczenie, "tw_KodKreskowy", "kk_Id"), "@TowId", vrcId, "@Kod", vrlKod);
                }
                KodyKreskowe.vrcDodane.Clear();
            }
        }

        /// <summary>
        /// Pokazuje kartę towaru modalnie, do zapisu lub zamknięcia (program podaje vrpBezBlokady = false).
        /// </summary>
        public void Wyswietl(bool vrpBezBlokady)
        {
            using (Frm_KartaTowaru vrlKarta = new Frm_KartaTowaru(this))
            {
                vrlKarta.ShowDialog();
            }
        }

        /// <summary>
        /// Kończy edycję towaru; karta jest już zamknięta, gdy Wyswietl wraca.
        /// </summary>
        public void Zamknij()
        {
        }
    }

    /// <summary>
    /// Kody kreskowe towaru: podstawowy i dodane dodatkowe (zapisywane z towarem).
    /// </summary>
    public class TwKodyKreskowe
    {
        internal readonly List<string> vrcDodane = new List<string>();

        internal TwKodyKreskowe()
        {
            Podstawowy = "";
        }

        public string Podstawowy { get; set; }

        public void Dodaj(string vrpKod)
        {
            vrcDodane.Add(vrpKod);
        }
    }

    /// <summary>
    /// Dane zakupu towaru.
    /// </summary>
    public class TwZakupy
    {
        readonly Towar vrcTowar;

        internal TwZakupy(Towar vrpTowar)
        {
            vrcTowar = vrpTowar;
        }

        /// <summary>
        /// Wczytuje zapis zakupu towaru; zastępnik prowadzi jeden na towar (cena zakupu z kartoteki),
        /// więc klucz zapisu nie zawęża wyniku.
        /// </summary>
        public object Wczytaj(object vrpKlucz)
        {
            TwZakup vrlZakup = new TwZakup();
            vrlZakup.Wartosc = vrcTowar.vrcId == 0 ? 0m : Convert.ToDecimal(vrcTowar.Subiekt.Skalar(
                "SELECT ISNULL(tw_CenaZakupu, 0) FROM tw__Towar WHERE tw_Id = @Id", "@Id", vrcTowar.vrcId) ?? 0m);
            return vrlZakup;
        }
    }

    /// <summary>
    /// Zapis zakupu: ostatnia cena zakupu netto.
    /// </summary>
    public class TwZakup
    {
        internal TwZakup()
        {
        }

        public decimal Wartosc { get; internal set; }
    }
}
