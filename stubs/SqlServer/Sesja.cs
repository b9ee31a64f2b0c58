// Stands in for Microsoft SQL Server (TDS front end over SQLite): one client connection - PRELOGIN, LOGIN7,
// SQL batches, RPC (sp_executesql and procedures by name) and ATTENTION.
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer;

record Ustawienia(string Uzytkownik, string Haslo, string Katalog);

class Sesja
{
    readonly TcpClient vrcKlient;
    readonly Ustawienia vrcUst;
    readonly TdsStrumien vrcS;
    readonly Silnik vrcSilnik;

    public Sesja(TcpClient vrpKlient, Ustawienia vrpUst)
    {
        vrcKlient = vrpKlient; vrcUst = vrpUst;
        vrcS = new TdsStrumien(vrpKlient.GetStream());
        vrcSilnik = new Silnik(vrpUst.Katalog);
    }

    public void Obsluz()
    {
        try
        {
            while (true)
            {
                var d = vrcS.Czytaj(out byte vrlTyp);
                if (d == null) return;
                var w = new TdsPisarz();
                switch (vrlTyp)
                {
                    case 0x12: vrcS.Wyslij(Prelogin()); continue;
                    case 0x10: if (!Logowanie(d, w)) { vrcS.Wyslij(w.Bufor.ToArray()); return; } break;
                    case 0x06: w.Koniec(0xFD, 0x20, 0, 0); break;
                    default:
                        var r = new BinaryReader(new MemoryStream(d));
                        r.BaseStream.Position = r.ReadInt32(); // ALL_HEADERS
                        try
                        {
                            if (vrlTyp == 0x01) vrcSilnik.Partia(Encoding.Unicode.GetString(d, (int)r.BaseStream.Position, d.Length - (int)r.BaseStream.Position), Zmienne(), w, 0);
                            else if (vrlTyp == 0x03) Rpc(r, w);
                            w.Koniec(0xFD, 0, 0, 0);
                        }
                        catch (Exception e)
                        {
                            // Every failure goes out with severity 16. An error other than BladSql
                            // gets its number only by matching SQLite's message (102, 208, 207,
                            // otherwise 50000), whereas SQL Server gives each error its own number
                            // and severity.
                            w.Blad(e is BladSql b ? b.Numer : Numer(e.Message), 16, Tresc(e));
                            w.Koniec(0xFD, 0x02, 0, 0);
                        }
                        break;
                }
                vrcS.Wyslij(w.Bufor.ToArray());
            }
        }
        catch (Exception e) { if (e is not IOException) Console.Error.WriteLine(e); }
        finally { vrcSilnik.Dispose(); vrcKlient.Close(); }
    }

    static Dictionary<string, object> Zmienne() => new(StringComparer.OrdinalIgnoreCase);

    static string Tresc(Exception e) { var m = Regex.Match(e.Message, @"^SQLite Error \d+: '(.*)'\.$", RegexOptions.Singleline); return m.Success ? m.Groups[1].Value : e.Message; }

    static int Numer(string m) => m.Contains("syntax error") ? 102 : m.Contains("no such table") ? 208 : m.Contains("no such column") ? 207 : 50000;

    /// <summary>VERSION, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT, THREADID, MARS off.</summary>
    static byte[] Prelogin() => new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF,
        11, 0, 0x0B, 0xB8, 0, 0, 2, 0, 0 };

    bool Logowanie(byte[] d, TdsPisarz w)
    {
        string Pole(int p) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, p), BitConverter.ToUInt16(d, p + 2) * 2);
        vrcS.RozmiarPakietu = Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767);
        string vrlUzytkownik = Pole(40), vrlBaza = Pole(68);
        var vrlH = new byte[BitConverter.ToUInt16(d, 46) * 2];
        for (int i = 0; i < vrlH.Length; i++) { int b = d[BitConverter.ToUInt16(d, 44) + i] ^ 0xA5; vrlH[i] = (byte)((b << 4 | b >> 4) & 0xFF); }
        if (vrlUzytkownik != vrcUst.Uzytkownik || Encoding.Unicode.GetString(vrlH) != vrcUst.Haslo)
        {
            w.Blad(18456, 14, $"Login failed for user '{vrlUzytkownik}'.");
            w.Koniec(0xFD, 0x02, 0, 0);
            return false;
        }
        // An empty database name opens master here, whereas SQL Server opens the login's default
        // database.
        try { vrcSilnik.Otworz(vrlBaza.Length > 0 ? vrlBaza : "master"); }
        catch (BladSql)
        {
            w.Blad(4060, 11, $"Cannot open database \"{vrlBaza}\" requested by the login. The login failed.");
            w.Koniec(0xFD, 0x02, 0, 0);
            return false;
        }
        w.ZmianaSrodowiska(1, vrcSilnik.Baza, "master");
        w.ZmianaSrodowiska(7, TdsPisarz.Sortowanie, Array.Empty<byte>());
        w.ZmianaSrodowiska(2, "us_english", "");
        w.PotwierdzenieLogowania();
        w.ZmianaSrodowiska(4, vrcS.RozmiarPakietu.ToString(), "4096");
        w.Koniec(0xFD, 0, 0, 0);
        return true;
    }

    /// <summary>RPC: sp_executesql (proc id 10) or a procedure by name; its parameters come typed.</summary>
    void Rpc(BinaryReader r, TdsPisarz w)
    {
        int n = r.ReadUInt16(), vrlId = 0;
        string vrlNazwa = n == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(n * 2));
        if (n == 0xFFFF) vrlId = r.ReadUInt16();
        r.ReadUInt16();
        var vrlArg = new List<(string Nazwa, object Wartosc)>();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            string vrlP = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            // The status byte is skipped and no return value is ever written, so a parameter
            // passed as OUTPUT gets no value back, unlike on SQL Server.
            r.ReadByte();
            vrlArg.Add((vrlP, Wartosc(r)));
        }
        var zm = Zmienne();
        foreach (var a in vrlArg.Where(a => a.Nazwa.Length > 0)) zm[a.Nazwa] = a.Wartosc;
        // Of the numbered procedures only sp_executesql is served; others, such as sp_prepexec,
        // which SQL Server accepts, end in NotSupportedException.
        if (vrlId == 10) vrcSilnik.Partia((string)vrlArg[0].Wartosc, zm, w, 1);
        else if (vrlNazwa != null) vrcSilnik.Wywolaj(vrlNazwa.Replace("[", "").Replace("]", "").Split('.')[^1], zm, w);
        else throw new NotSupportedException($"RPC procedure id {vrlId} is not supported.");
        w.StatusPowrotu(0);
        w.Koniec(0xFE, 0x01, 0, 0);
    }

    /// <summary>One typed parameter value (TYPE_INFO then the value).</summary>
    static object Wartosc(BinaryReader r)
    {
        byte t = r.ReadByte();
        int vrlDl;
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                r.ReadByte(); vrlDl = r.ReadByte();
                return vrlDl == 0 ? DBNull.Value : Stala(t, r.ReadBytes(vrlDl));
            case 0x6A: case 0x6C:
                r.ReadByte(); r.ReadByte(); byte vrlSkala = r.ReadByte();
                vrlDl = r.ReadByte();
                if (vrlDl == 0) return DBNull.Value;
                bool vrlPlus = r.ReadByte() == 1;
                var vrlM = new BigInteger(r.ReadBytes(vrlDl - 1), true);
                return (decimal)vrlM / (decimal)BigInteger.Pow(10, vrlSkala) * (vrlPlus ? 1 : -1);
            case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                int vrlMax = r.ReadUInt16();
                r.ReadBytes(5);
                byte[] b;
                if (vrlMax == 0xFFFF) b = Plp(r);
                else { vrlDl = r.ReadUInt16(); b = vrlDl == 0xFFFF ? null : r.ReadBytes(vrlDl); }
                // Single-byte text is always decoded as code page 1250, because the collation
                // bytes skipped above are ignored; SQL Server uses the collation sent with the
                // parameter.
                return b == null ? DBNull.Value : (t is 0xE7 or 0xEF ? Encoding.Unicode : Encoding.GetEncoding(1250)).GetString(b);
            default:
                throw new NotSupportedException($"Parameter type 0x{t:X2} is not supported.");
        }
    }

    static byte[] Plp(BinaryReader r)
    {
        if (r.ReadUInt64() == ulong.MaxValue) return null;
        var m = new MemoryStream();
        for (int n; (n = r.ReadInt32()) > 0;) m.Write(r.ReadBytes(n));
        return m.ToArray();
    }

    /// <summary>Values of the fixed-size types (int, bigint, bit, float, money, datetime).</summary>
    static object Stala(byte t, byte[] b) => (t, b.Length) switch
    {
        (0x26, 4) => BitConverter.ToInt32(b),
        (0x26, 8) => BitConverter.ToInt64(b),
        (0x68, _) => b[0] != 0,
        (0x6D, 4) => (double)BitConverter.ToSingle(b),
        (0x6D, 8) => BitConverter.ToDouble(b),
        (0x6E, 4) => BitConverter.ToInt32(b) / 10000m,
        (0x6E, 8) => ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m,
        (0x6F, 8) => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3)),
        _ => throw new NotSupportedException($"Parameter type 0x{t:X2} of length {b.Length} is not supported.")
    };
}
