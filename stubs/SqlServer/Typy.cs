// Stands in for Microsoft SQL Server (TDS front end over SQLite): result columns typed by their declared SQL type,
// written as COLMETADATA and ROW tokens.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServer;

/// <summary>
/// Picks a TDS column type for each result column from its declared SQL type, or from the values
/// when there is no declaration, and writes the column descriptions and rows in TDS form; DoSqlite
/// goes the other way and turns client values into what SQLite stores, with dates kept as text in
/// FormatDaty.
/// </summary>
enum Typ { Int4, Int8, Bit, DataCzas, Dziesietna, Float, Tekst, TekstMax }

class Kolumna { public string Nazwa; public Typ Typ; public int Skala; }

static class Typy
{
    /// <summary>The one text form of dates, stored and bound alike.</summary>
    public const string FormatDaty = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly CultureInfo vrcKultura = CultureInfo.InvariantCulture;

    /// <summary>Column type from the declared SQL type; expression columns (no declaration) by their values.</summary>
    public static Kolumna Ustal(string vrpNazwa, string vrpDeklaracja, List<object[]> vrpWiersze, int vrpNr)
    {
        var vrlK = new Kolumna { Nazwa = vrpNazwa };
        string vrlD = (vrpDeklaracja ?? "").ToLowerInvariant();
        string vrlSlowo = new string(vrlD.TakeWhile(char.IsLetterOrDigit).ToArray());
        var vrlWartosci = vrpWiersze.Select(w => w[vrpNr]).Where(v => v is not DBNull).ToList();
        if (vrlSlowo == "")
        {
            if (vrlWartosci.Any(v => v is string))
                vrlSlowo = vrlWartosci.All(v => v is string s && DateTime.TryParseExact(s, FormatDaty, vrcKultura, DateTimeStyles.None, out _)) ? "datetime" : "nvarchar";
            else if (vrlWartosci.Any(v => v is double)) vrlSlowo = "float";
            else vrlSlowo = "int";
        }
        vrlK.Typ = vrlSlowo switch
        {
            "int" or "integer" => Typ.Int4, "bigint" => Typ.Int8,
            "bit" => Typ.Bit,
            "datetime" => Typ.DataCzas,
            "decimal" or "numeric" or "money" => Typ.Dziesietna,
            "float" => Typ.Float,
            _ => Typ.Tekst
        };
        if (vrlK.Typ == Typ.Int4 && vrlWartosci.Any(v => v is long l && (l > int.MaxValue || l < int.MinValue))) vrlK.Typ = Typ.Int8;
        if (vrlK.Typ == Typ.Tekst && vrlWartosci.Any(v => Convert.ToString(v, vrcKultura).Length > 4000)) vrlK.Typ = Typ.TekstMax;
        if (vrlK.Typ == Typ.Dziesietna)
        {
            var vrlSkala = System.Text.RegularExpressions.Regex.Match(vrlD, @",\s*(\d+)");
            // A money column goes out as decimal with scale 4, whereas SQL Server describes money
            // columns with its own money type.
            vrlK.Skala = vrlSlowo == "money" ? 4 : vrlSkala.Success ? int.Parse(vrlSkala.Groups[1].Value) : 0;
        }
        return vrlK;
    }

    public static void Metadane(TdsPisarz w, List<Kolumna> vrpKolumny)
    {
        w.Bajt(0x81); w.Krotka((ushort)vrpKolumny.Count);
        foreach (var k in vrpKolumny)
        {
            w.Int(0); w.Krotka(1);
            switch (k.Typ)
            {
                case Typ.Int4: w.Bajt(0x26); w.Bajt(4); break;
                case Typ.Int8: w.Bajt(0x26); w.Bajt(8); break;
                case Typ.Bit: w.Bajt(0x68); w.Bajt(1); break;
                case Typ.DataCzas: w.Bajt(0x6F); w.Bajt(8); break;
                case Typ.Dziesietna: w.Bajt(0x6A); w.Bajt(17); w.Bajt(38); w.Bajt((byte)k.Skala); break;
                case Typ.Float: w.Bajt(0x6D); w.Bajt(8); break;
                // Every text column is described with an 8000-byte maximum whatever length it
                // declares, unlike SQL Server, which reports the declared length.
                case Typ.Tekst: w.Bajt(0xE7); w.Krotka(8000); w.Bajty(TdsPisarz.Sortowanie); break;
                case Typ.TekstMax: w.Bajt(0xE7); w.Krotka(0xFFFF); w.Bajty(TdsPisarz.Sortowanie); break;
            }
            w.BTekst(k.Nazwa);
        }
    }

    public static void Wiersz(TdsPisarz w, List<Kolumna> vrpKolumny, object[] vrpWiersz)
    {
        w.Bajt(0xD1);
        for (int i = 0; i < vrpKolumny.Count; i++)
        {
            var k = vrpKolumny[i];
            object v = vrpWiersz[i];
            bool vrlNull = v is DBNull;
            switch (k.Typ)
            {
                case Typ.Int4: case Typ.Int8:
                    int vrlDl = k.Typ == Typ.Int4 ? 4 : 8;
                    w.Bajt((byte)(vrlNull ? 0 : vrlDl));
                    if (!vrlNull) w.Bajty(BitConverter.GetBytes(Calkowita(v)).Take(vrlDl).ToArray());
                    break;
                case Typ.Bit:
                    w.Bajt((byte)(vrlNull ? 0 : 1));
                    if (!vrlNull) w.Bajt((byte)(v is string s && bool.TryParse(s, out var b) ? (b ? 1 : 0) : Calkowita(v) != 0 ? 1 : 0));
                    break;
                case Typ.DataCzas:
                    w.Bajt((byte)(vrlNull ? 0 : 8));
                    if (vrlNull) break;
                    var vrlData = Data(v);
                    w.Int((vrlData.Date - new DateTime(1900, 1, 1)).Days);
                    w.Int((int)Math.Min(25919999, Math.Round(vrlData.TimeOfDay.TotalMilliseconds * 0.3)));
                    break;
                case Typ.Dziesietna:
                    w.Bajt((byte)(vrlNull ? 0 : 17));
                    if (vrlNull) break;
                    decimal d = Math.Round(Convert.ToDecimal(v is string t ? decimal.Parse(t, NumberStyles.Float, vrcKultura) : v, vrcKultura), k.Skala, MidpointRounding.AwayFromZero);
                    int[] vrlBity = decimal.GetBits(d);
                    var vrlM = new BigInteger((uint)vrlBity[0]) | new BigInteger((uint)vrlBity[1]) << 32 | new BigInteger((uint)vrlBity[2]) << 64;
                    vrlM *= BigInteger.Pow(10, k.Skala - ((vrlBity[3] >> 16) & 0xFF));
                    w.Bajt((byte)(vrlBity[3] < 0 ? 0 : 1));
                    var vrlB = new byte[16];
                    vrlM.ToByteArray(true).CopyTo(vrlB, 0);
                    w.Bajty(vrlB);
                    break;
                case Typ.Float:
                    w.Bajt((byte)(vrlNull ? 0 : 8));
                    if (!vrlNull) w.Bajty(BitConverter.GetBytes(Convert.ToDouble(v, vrcKultura)));
                    break;
                case Typ.Tekst:
                    if (vrlNull) { w.Krotka(0xFFFF); break; }
                    var vrlT = Encoding.Unicode.GetBytes(Convert.ToString(v, vrcKultura));
                    w.Krotka((ushort)vrlT.Length); w.Bajty(vrlT);
                    break;
                case Typ.TekstMax:
                    if (vrlNull) { w.Long(-1); break; }
                    var vrlP = Encoding.Unicode.GetBytes(Convert.ToString(v, vrcKultura));
                    w.Long(vrlP.Length);
                    if (vrlP.Length > 0) { w.Int(vrlP.Length); w.Bajty(vrlP); }
                    w.Int(0);
                    break;
            }
        }
    }

    static long Calkowita(object v) => v is string s ? (long)decimal.Parse(s, NumberStyles.Float, vrcKultura) : Convert.ToInt64(v, vrcKultura);

    public static DateTime Data(object v) => v is string s
        ? DateTime.TryParseExact(s, FormatDaty, vrcKultura, DateTimeStyles.None, out var d) ? d : DateTime.Parse(s, vrcKultura)
        : throw new InvalidCastException("Conversion failed when converting date and/or time from a number.");

    /// <summary>A value from the client as SQLite stores it: dates as text in FormatDaty, bits as 0/1, decimals as REAL.</summary>
    public static object DoSqlite(object v) => v switch
    {
        null => DBNull.Value,
        DateTime d => d.ToString(FormatDaty, vrcKultura),
        bool b => b ? 1L : 0L,
        decimal m => (double)m,
        _ => v
    };
}
