// Stands in for Microsoft SQL Server (TDS front end over SQLite): TDS 7.4 packets and the tokens the server sends.
using System.Net.Sockets;
using System.Text;

namespace SqlServer;

/// <summary>Reads client messages (packets up to EOM) and writes a response split into packets.</summary>
class TdsStrumien
{
    readonly NetworkStream vrcStrumien;
    public int RozmiarPakietu = 4096;

    public TdsStrumien(NetworkStream vrpStrumien) { vrcStrumien = vrpStrumien; }

    /// <summary>One whole message; null when the client has gone. vrpTyp is the first packet's type.</summary>
    public byte[] Czytaj(out byte vrpTyp)
    {
        vrpTyp = 0;
        var vrlDane = new MemoryStream();
        bool vrlPierwszy = true;
        while (true)
        {
            var vrlNaglowek = new byte[8];
            if (!CzytajDokladnie(vrlNaglowek)) return null;
            if (vrlPierwszy) { vrpTyp = vrlNaglowek[0]; vrlPierwszy = false; }
            var vrlTresc = new byte[((vrlNaglowek[2] << 8) | vrlNaglowek[3]) - 8];
            if (!CzytajDokladnie(vrlTresc)) return null;
            vrlDane.Write(vrlTresc);
            if ((vrlNaglowek[1] & 1) != 0) return vrlDane.ToArray();
        }
    }

    bool CzytajDokladnie(byte[] vrpBufor)
    {
        for (int vrlIle = 0; vrlIle < vrpBufor.Length;)
        {
            int vrlN = vrcStrumien.Read(vrpBufor, vrlIle, vrpBufor.Length - vrlIle);
            if (vrlN <= 0) return false;
            vrlIle += vrlN;
        }
        return true;
    }

    /// <summary>Sends vrpDane as a tabular result (type 4), in packets of the agreed size.</summary>
    public void Wyslij(byte[] vrpDane)
    {
        int vrlMax = RozmiarPakietu - 8, vrlId = 1;
        for (int vrlPoz = 0; ; vrlPoz += vrlMax)
        {
            int vrlIle = Math.Min(vrlMax, vrpDane.Length - vrlPoz);
            bool vrlOstatni = vrlPoz + vrlIle >= vrpDane.Length;
            int vrlDl = vrlIle + 8;
            vrcStrumien.Write(new byte[] { 4, (byte)(vrlOstatni ? 1 : 0), (byte)(vrlDl >> 8), (byte)vrlDl, 0, 0, (byte)vrlId++, 0 });
            vrcStrumien.Write(vrpDane, vrlPoz, vrlIle);
            if (vrlOstatni) break;
        }
        vrcStrumien.Flush();
    }
}

/// <summary>Builds the token stream of one response.</summary>
class TdsPisarz
{
    public readonly MemoryStream Bufor = new();
    readonly BinaryWriter vrcW;
    public static readonly byte[] Sortowanie = { 0x15, 0x04, 0xD0, 0x00, 0x00 }; // Polish_CI_AS (LCID 0x415, code page 1250)

    public TdsPisarz() { vrcW = new BinaryWriter(Bufor, Encoding.Unicode); }

    public void Bajt(byte v) => vrcW.Write(v);
    public void Krotka(ushort v) => vrcW.Write(v);
    public void Int(int v) => vrcW.Write(v);
    public void Long(long v) => vrcW.Write(v);
    public void Bajty(byte[] v) => vrcW.Write(v);
    public void BTekst(string s) { vrcW.Write((byte)s.Length); vrcW.Write(Encoding.Unicode.GetBytes(s)); }
    public void UsTekst(string s) { vrcW.Write((ushort)s.Length); vrcW.Write(Encoding.Unicode.GetBytes(s)); }

    /// <summary>A token with a 2-byte length: the body is written by vrpTresc.</summary>
    void ZDlugoscia(byte vrpToken, Action<TdsPisarz> vrpTresc)
    {
        var vrlT = new TdsPisarz();
        vrpTresc(vrlT);
        Bajt(vrpToken); Krotka((ushort)vrlT.Bufor.Length); Bajty(vrlT.Bufor.ToArray());
    }

    public void ZmianaSrodowiska(byte vrpTyp, string vrpNowa, string vrpStara) =>
        ZDlugoscia(0xE3, t => { t.Bajt(vrpTyp); t.BTekst(vrpNowa); t.BTekst(vrpStara); });

    public void ZmianaSrodowiska(byte vrpTyp, byte[] vrpNowa, byte[] vrpStara) =>
        ZDlugoscia(0xE3, t => { t.Bajt(vrpTyp); t.Bajt((byte)vrpNowa.Length); t.Bajty(vrpNowa); t.Bajt((byte)vrpStara.Length); t.Bajty(vrpStara); });

    public void PotwierdzenieLogowania() => ZDlugoscia(0xAD, t =>
    {
        t.Bajt(1); t.Bajty(new byte[] { 0x74, 0, 0, 4 }); t.BTekst("Microsoft SQL Server"); t.Bajty(new byte[] { 11, 0, 0x0B, 0xB8 });
    });

    /// <summary>ERROR token (0xAA).</summary>
    public void Blad(int vrpNumer, byte vrpKlasa, string vrpTresc) => ZDlugoscia(0xAA, t =>
    {
        t.Int(vrpNumer); t.Bajt(1); t.Bajt(vrpKlasa); t.UsTekst(vrpTresc); t.BTekst("SQLSTANDIN"); t.BTekst(""); t.Int(1);
    });

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
    public void Koniec(byte vrpToken, ushort vrpStatus, ushort vrpPolecenie, long vrpWiersze)
    {
        Bajt(vrpToken); Krotka(vrpStatus); Krotka(vrpPolecenie); Long(vrpWiersze);
    }

    public void StatusPowrotu(int vrpWartosc) { Bajt(0x79); Int(vrpWartosc); }
}
