using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using elmeTia;

namespace KomunikacjaZEDI.Administracja
{
    /// <summary>
    /// Wybór katalogu na serwerze FTP. Pokazuje katalogi w bieżącym katalogu; dwuklik wchodzi do
    /// katalogu ("..": wyżej), adres można też wpisać (Przejdź pokazuje jego katalogi). OK zwraca w
    /// Sciezka adres "ftp://host[:port]/katalog" zaznaczonego katalogu, a bez zaznaczenia – adres z pola.
    /// </summary>
    public class Frm_FtpDialog : Form
    {
        private TextBox txtAdres;
        private Button btnPrzejdz;
        private ListBox lstKatalogi;
        private Button btnOK;
        private Button btnAnuluj;
        private string vrcAdres;

        /// <summary>Adres katalogu, od którego zaczyna się przeglądanie (host[:port]/katalog).</summary>
        public string Adres { get; set; }
        /// <summary>Host serwera, z portem jeśli inny niż 21.</summary>
        public string Host { get; set; }
        public string Login { get; set; }
        public string Haslo { get; set; }
        /// <summary>Wybrany katalog jako adres ftp://.</summary>
        public string Sciezka { get; private set; }

        public Frm_FtpDialog()
        {
            txtAdres = new TextBox { Name = "txtAdres", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(290, 20) };
            btnPrzejdz = new Button { Name = "btnPrzejdz", Text = "Przejdź", Location = new System.Drawing.Point(308, 10), Size = new System.Drawing.Size(75, 23) };
            lstKatalogi = new ListBox { Name = "lstKatalogi", Location = new System.Drawing.Point(12, 40), Size = new System.Drawing.Size(371, 212) };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new System.Drawing.Point(227, 260), Size = new System.Drawing.Size(75, 23) };
            btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(308, 260), Size = new System.Drawing.Size(75, 23) };
            btnPrzejdz.Click += (s, e) => Wczytaj(Cl_KlientFTP.BezFtp(txtAdres.Text));
            lstKatalogi.DoubleClick += (s, e) => Wejdz();
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { txtAdres, btnPrzejdz, lstKatalogi, btnOK, btnAnuluj });
            ClientSize = new System.Drawing.Size(395, 295);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
            Text = "Katalog na serwerze FTP";
            Shown += (s, e) => Wczytaj(Cl_KlientFTP.BezFtp(string.IsNullOrEmpty(Adres) ? Host : Adres));
        }

        /// <summary>
        /// Shows the folders of vrpAdres (host[:port]/path). A listing error is reported and leaves
        /// only "..", so the user can still go up.
        /// </summary>
        private void Wczytaj(string vrpAdres)
        {
            vrcAdres = vrpAdres.TrimEnd('/');
            txtAdres.Text = "ftp://" + vrcAdres;
            lstKatalogi.Items.Clear();
            if (vrcAdres.Contains("/"))
            {
                lstKatalogi.Items.Add("..");
            }
            try
            {
                FtpWebRequest vrlZadanie = (FtpWebRequest)WebRequest.Create("ftp://" + vrcAdres + "/");
                vrlZadanie.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                vrlZadanie.Credentials = new NetworkCredential(Login, Haslo);
                vrlZadanie.KeepAlive = false;
                using (WebResponse vrlOdpowiedz = vrlZadanie.GetResponse())
                using (StreamReader vrlCzytnik = new StreamReader(vrlOdpowiedz.GetResponseStream()))
                {
                    string vrlLinia;
                    while ((vrlLinia = vrlCzytnik.ReadLine()) != null)
                    {
                        // Unix listing: "drwxr-xr-x 2 user group 4096 Dec 14 08:55 name";
                        // MS-DOS listing: "12-14-26  08:55AM  <DIR>  name".
                        Match vrlKatalog = Regex.Match(vrlLinia, @"^d\S*(\s+\S+){7}\s+(?<n>.+)$|^\S+\s+\S+\s+<DIR>\s+(?<n>.+)$");
                        string vrlNazwa = vrlKatalog.Groups["n"].Value;
                        if (vrlKatalog.Success && vrlNazwa != "." && vrlNazwa != "..")
                        {
                            lstKatalogi.Items.Add(vrlNazwa);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Cl_Wspolna.Blad(exc.Message);
            }
        }

        private void Wejdz()
        {
            if (lstKatalogi.SelectedItem == null)
            {
                return;
            }
            if (lstKatalogi.SelectedItem.ToString() == "..")
            {
                Wczytaj(vrcAdres.Substring(0, vrcAdres.LastIndexOf('/')));
            }
            else
            {
                Wczytaj(vrcAdres + "/" + lstKatalogi.SelectedItem);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lstKatalogi.SelectedItem != null && lstKatalogi.SelectedItem.ToString() != "..")
            {
                Sciezka = "ftp://" + vrcAdres + "/" + lstKatalogi.SelectedItem;
            }
            else
            {
                // The address field, as entered (with or without "ftp://") or as browsed to.
                Sciezka = "ftp://" + Cl_KlientFTP.BezFtp(txtAdres.Text).TrimEnd('/');
            }
            DialogResult = DialogResult.OK;
        }
    }
}
