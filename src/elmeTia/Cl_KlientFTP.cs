using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace elmeTia
{
    /// <summary>
    /// Klient FTP oparty na System.Net.FtpWebRequest: lista plików bieżącego katalogu serwera,
    /// pobieranie, wysyłanie i usuwanie plików. Każde polecenie idzie osobnym połączeniem w trybie
    /// pasywnym.
    /// </summary>
    public class Cl_KlientFTP
    {
        public delegate void DCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
        public delegate void DProgressChangedEventHandler(object sender, DownloadProgressChangedEventArgs e);

#pragma warning disable 0067
        /// <summary>
        /// Zdarzenia przesyłania w tle. Przesyłanie synchroniczne nie zgłasza żadnego z nich: Frm_FTP
        /// liczy każdy plik raz, w RunWorkerCompleted.
        /// </summary>
        public event DCompletedEventHandler DCompleted;
        public event DProgressChangedEventHandler DProgressChanged;
#pragma warning restore 0067

        private string vrcHost;
        private NetworkCredential vrcPoswiadczenia;
        private bool vrcSsl;
        private string vrcSciezka;

        /// <summary>
        /// Host może zawierać port ("serwer:2121") i przedrostek "ftp://". vrpSsl włącza FTP przez TLS.
        /// </summary>
        public Cl_KlientFTP(string vrpHost, string vrpLogin, string vrpHaslo, bool vrpSsl)
        {
            vrcHost = BezFtp(vrpHost).TrimEnd('/');
            vrcPoswiadczenia = new NetworkCredential(vrpLogin, vrpHaslo);
            vrcSsl = vrpSsl;
            BiezacaSciezka = "";
            ZakonczoneSciaganie = true;
        }

        /// <summary>
        /// Katalog na serwerze jako adres "ftp://host[:port]/katalog" (tak jak zwraca go
        /// Frm_FtpDialog). Ścieżka bez hosta liczy się od katalogu głównego, pusta to katalog główny.
        /// </summary>
        public string BiezacaSciezka
        {
            get { return vrcSciezka; }
            set
            {
                string vrlSciezka = BezFtp(value);
                if (!vrlSciezka.StartsWith(vrcHost))
                {
                    vrlSciezka = vrcHost + "/" + vrlSciezka.TrimStart('/');
                }
                vrcSciezka = "ftp://" + vrlSciezka.TrimEnd('/') + "/";
            }
        }

        /// <summary>
        /// False while a transfer runs, true when none does.
        /// </summary>
        public bool ZakonczoneSciaganie { get; set; }

        /// <summary>
        /// Nazwy plików i katalogów w bieżącym katalogu serwera.
        /// </summary>
        public ArrayList PobierzZawartosc()
        {
            ArrayList vrlLista = new ArrayList();
            using (FtpWebResponse vrlOdpowiedz = (FtpWebResponse)Zadanie(vrcSciezka, WebRequestMethods.Ftp.ListDirectory).GetResponse())
            using (StreamReader vrlCzytnik = new StreamReader(vrlOdpowiedz.GetResponseStream()))
            {
                string vrlLinia;
                while ((vrlLinia = vrlCzytnik.ReadLine()) != null)
                {
                    if (vrlLinia.Trim() != "")
                    {
                        vrlLista.Add(vrlLinia.Trim());
                    }
                }
            }
            return vrlLista;
        }

        /// <summary>
        /// Pobiera plik z bieżącego katalogu serwera do vrpSciezkaLokalna. Gdy worker zostanie
        /// anulowany, usuwa niepełny plik, ustawia e.Cancel i rzuca wyjątek: Frm_FTP po zwykłym
        /// powrocie usuwa plik z serwera.
        /// </summary>
        public void PobierzSynchronicznie(string vrpPlik, string vrpSciezkaLokalna, BackgroundWorker vrpWorker, DoWorkEventArgs e)
        {
            ZakonczoneSciaganie = false;
            FtpWebRequest vrlZadanie = Zadanie(vrcSciezka + vrpPlik, WebRequestMethods.Ftp.DownloadFile);
            using (FtpWebResponse vrlOdpowiedz = (FtpWebResponse)vrlZadanie.GetResponse())
            {
                bool vrlPrzerwane;
                using (FileStream vrlCel = new FileStream(vrpSciezkaLokalna, FileMode.Create, FileAccess.Write))
                {
                    vrlPrzerwane = !Kopiuj(vrlOdpowiedz.GetResponseStream(), vrlCel, vrpWorker);
                }
                if (vrlPrzerwane)
                {
                    File.Delete(vrpSciezkaLokalna);
                    Anuluj(vrlZadanie, e);
                }
            }
            ZakonczoneSciaganie = true;
        }

        /// <summary>
        /// Wysyła plik vrpSciezkaLokalna do bieżącego katalogu serwera pod nazwą vrpPlik. Gdy
        /// worker zostanie anulowany, usuwa niepełny plik z serwera, ustawia e.Cancel i rzuca wyjątek:
        /// Frm_FTP po zwykłym powrocie usuwa plik lokalny.
        /// </summary>
        public void WyslijSynchronicznie(string vrpPlik, string vrpSciezkaLokalna, BackgroundWorker vrpWorker, DoWorkEventArgs e)
        {
            ZakonczoneSciaganie = false;
            FtpWebRequest vrlZadanie = Zadanie(vrcSciezka + vrpPlik, WebRequestMethods.Ftp.UploadFile);
            bool vrlPrzerwane;
            using (FileStream vrlZrodlo = new FileStream(vrpSciezkaLokalna, FileMode.Open, FileAccess.Read))
            using (Stream vrlCel = vrlZadanie.GetRequestStream())
            {
                vrlPrzerwane = !Kopiuj(vrlZrodlo, vrlCel, vrpWorker);
            }
            if (vrlPrzerwane)
            {
                // The partial copy on the server is removed, as the partial local one is on download.
                vrlZadanie.GetResponse().Close();
                UsunPlik(vrpPlik);
                Anuluj(vrlZadanie, e);
            }
            // The reply to STOR comes with the response; a refused upload throws here.
            vrlZadanie.GetResponse().Close();
            ZakonczoneSciaganie = true;
        }

        /// <summary>
        /// Usuwa plik z bieżącego katalogu serwera.
        /// </summary>
        public void UsunPlik(string vrpPlik)
        {
            Zadanie(vrcSciezka + vrpPlik, WebRequestMethods.Ftp.DeleteFile).GetResponse().Close();
        }

        private FtpWebRequest Zadanie(string vrpAdres, string vrpMetoda)
        {
            FtpWebRequest vrlZadanie = (FtpWebRequest)WebRequest.Create(vrpAdres);
            vrlZadanie.Method = vrpMetoda;
            vrlZadanie.Credentials = vrcPoswiadczenia;
            vrlZadanie.EnableSsl = vrcSsl;
            vrlZadanie.UseBinary = true;
            vrlZadanie.UsePassive = true;
            vrlZadanie.KeepAlive = false;
            return vrlZadanie;
        }

        /// <summary>
        /// Copies vrpZrodlo to vrpCel; false when the worker was cancelled before the end.
        /// </summary>
        private static bool Kopiuj(Stream vrpZrodlo, Stream vrpCel, BackgroundWorker vrpWorker)
        {
            byte[] vrlBufor = new byte[8192];
            int vrlIle;
            while ((vrlIle = vrpZrodlo.Read(vrlBufor, 0, vrlBufor.Length)) > 0)
            {
                if (vrpWorker.CancellationPending)
                {
                    return false;
                }
                vrpCel.Write(vrlBufor, 0, vrlIle);
            }
            return true;
        }

        private void Anuluj(FtpWebRequest vrpZadanie, DoWorkEventArgs e)
        {
            vrpZadanie.Abort();
            ZakonczoneSciaganie = true;
            e.Cancel = true;
            throw new OperationCanceledException("Przerwano przesyłanie pliku.");
        }

        /// <summary>
        /// Adres bez przedrostka "ftp://" (także dla Frm_FtpDialog).
        /// </summary>
        internal static string BezFtp(string vrpAdres)
        {
            string vrlAdres = (vrpAdres ?? "").Trim();
            return vrlAdres.StartsWith("ftp://") ? vrlAdres.Remove(0, 6) : vrlAdres;
        }
    }
}
