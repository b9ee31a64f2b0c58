// Stands in for Microsoft SQL Server (TDS front end over SQLite): runs T-SQL statements on one SQLite file per
// database (DIR/NAME.db); procedures made by CREATE PROCEDURE are kept in the table __procedury of that file.
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServer;

class Silnik : IDisposable
{
    static readonly string[] vrcSystemowe = { "master", "tempdb", "model", "msdb" };
    static readonly StringComparer vrcBezWielkosci = StringComparer.OrdinalIgnoreCase;
    readonly string vrcKatalog;
    SqliteConnection vrcPol;
    public string Baza { get; private set; }

    public Silnik(string vrpKatalog) { vrcKatalog = vrpKatalog; }

    public static List<string> Bazy(string vrpKatalog) =>
        Directory.GetFiles(vrpKatalog, "*.db").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, vrcBezWielkosci).ToList();

    /// <summary>Makes the database current; the system databases are empty in-memory ones.</summary>
    public void Otworz(string vrpNazwa)
    {
        string vrlPlik = null;
        var vrlSys = vrcSystemowe.FirstOrDefault(s => vrcBezWielkosci.Equals(s, vrpNazwa));
        if (vrlSys == null)
        {
            vrlSys = Bazy(vrcKatalog).FirstOrDefault(b => vrcBezWielkosci.Equals(b, vrpNazwa))
                ?? throw new BladSql(911, $"Database '{vrpNazwa}' does not exist. Make sure that the name is entered correctly.");
            vrlPlik = Path.Combine(vrcKatalog, vrlSys + ".db");
        }
        vrcPol?.Dispose();
        vrcPol = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = vrlPlik ?? ":memory:", Pooling = false }.ToString());
        vrcPol.Open();
        Baza = vrlSys;
        Sql("CREATE TABLE IF NOT EXISTS __procedury(nazwa TEXT PRIMARY KEY COLLATE NOCASE, parametry TEXT, cialo TEXT)");
        Sql("CREATE TEMP TABLE sysdatabases(name TEXT, database_id INT, dbid INT)");
        Sql("CREATE TEMP VIEW sysobjects AS SELECT rowid AS id, name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS xtype, " +
            "CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type FROM main.sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite%' " +
            "UNION ALL SELECT 1000000 + rowid, nazwa, 'P', 'P' FROM main.__procedury");
    }

    void Sql(string vrpSql) { using var c = new SqliteCommand(vrpSql, vrcPol); c.ExecuteNonQuery(); }

    /// <summary>BEGIN, COMMIT or ROLLBACK for the client's transaction requests.</summary>
    public void Transakcja(string vrpPolecenie) => Sql(vrpPolecenie);

    /// <summary>Runs a batch (GO lines split it too); vrpPoziom 0 is the client's batch, deeper levels are procedures.</summary>
    public void Partia(string vrpTekst, Dictionary<string, object> vrpZm, TdsPisarz w, int vrpPoziom)
    {
        foreach (var vrlPartia in TSql.Partie(vrpTekst))
            foreach (var vrlI in TSql.Podziel(vrlPartia))
                if (!Wykonaj(vrlI, vrpZm, w, vrpPoziom)) return;
    }

    /// <summary>One statement; false after RETURN.</summary>
    bool Wykonaj(Instrukcja vrpI, Dictionary<string, object> zm, TdsPisarz w, int vrpPoziom)
    {
        switch (vrpI)
        {
            case Blok b:
                return b.Lista.All(x => Wykonaj(x, zm, w, vrpPoziom));
            case Warunek c:
                var vrlTok = TSql.Tokeny("SELECT CASE WHEN 1 THEN 1 ELSE 0 END");
                vrlTok.RemoveAt(3); vrlTok.InsertRange(3, c.War);
                var vrlGalaz = Convert.ToInt64(Skalar(vrlTok, zm)) == 1 ? c.Tak : c.Nie;
                return vrlGalaz == null || Wykonaj(vrlGalaz, zm, w, vrpPoziom);
            case Procedura p:
                if (!p.Zmien && Skalar(TSql.Tokeny($"SELECT COUNT(*) FROM sysobjects WHERE name = '{p.Nazwa.Replace("'", "''")}'"), zm) is long n && n > 0)
                    throw new BladSql(2714, $"There is already an object named '{p.Nazwa}' in the database.");
                using (var c = new SqliteCommand("INSERT OR REPLACE INTO __procedury VALUES (@n, @p, @c)", vrcPol))
                {
                    c.Parameters.AddWithValue("@n", p.Nazwa); c.Parameters.AddWithValue("@p", p.Parametry); c.Parameters.AddWithValue("@c", p.Cialo);
                    c.ExecuteNonQuery();
                }
                return true;
        }
        var s = (Prosta)vrpI;
        var t = s.Toki;
        switch (s.Pierwsze)
        {
            case "SET":
                if (t.Count > 3 && t[1].T.StartsWith('@') && t[2].Jest("=")) zm[t[1].T] = Skalar(t.Skip(3).Prepend(new Tok(Rodzaj.Slowo, "SELECT", 0)).ToList(), zm);
                return true;
            case "DECLARE":
                foreach (var d in Podziel(t.Skip(1).ToList()))
                {
                    int r = d.FindIndex(x => x.Jest("="));
                    zm[d[0].T] = r < 0 ? DBNull.Value : Skalar(d.Skip(r + 1).Prepend(new Tok(Rodzaj.Slowo, "SELECT", 0)).ToList(), zm);
                }
                return true;
            case "PRINT":
                return true;
            case "RETURN":
                return false;
            case "USE":
                string vrlStara = Baza;
                Otworz(t[1].T);
                w.ZmianaSrodowiska(1, Baza, vrlStara);
                return true;
            case "BEGIN": case "COMMIT": case "ROLLBACK":
                Sql(s.Pierwsze);
                return true;
            case "EXEC": case "EXECUTE":
                int k = 1;
                while (k < t.Count && (t[k].R == Rodzaj.Nazwa || t[k].R == Rodzaj.Slowo && !t[k].T.StartsWith('@') || t[k].Jest("."))) k++;
                var vrlArg = new List<(string, object)>();
                foreach (var a in Podziel(t.Skip(k).ToList()))
                {
                    bool vrlNazwany = a.Count > 2 && a[0].T.StartsWith('@') && a[1].Jest("=");
                    var vrlW = a.Skip(vrlNazwany ? 2 : 0).TakeWhile(x => !x.Jest("OUTPUT") && !x.Jest("OUT")).Prepend(new Tok(Rodzaj.Slowo, "SELECT", 0)).ToList();
                    vrlArg.Add((vrlNazwany ? a[0].T : null, Skalar(vrlW, zm)));
                }
                Wywolaj(t[k - 1].T, vrlArg, w, vrpPoziom + 1);
                w.Koniec(vrpPoziom == 0 ? (byte)0xFE : (byte)0xFF, 1, 0, 0);
                return true;
            case "DROP" when t.Count > 2 && (t[1].Jest("PROC") || t[1].Jest("PROCEDURE")):
                using (var c = new SqliteCommand("DELETE FROM __procedury WHERE nazwa = @n", vrcPol))
                {
                    c.Parameters.AddWithValue("@n", t[^1].T);
                    if (c.ExecuteNonQuery() == 0 && !t[2].Jest("IF"))
                        throw new BladSql(3701, $"Cannot drop the procedure '{t[^1].T}', because it does not exist or you do not have permission.");
                }
                return true;
        }
        Zapytanie(TSql.Tlumacz(t, Baza), t, zm, w, vrpPoziom);
        return true;
    }

    /// <summary>Tokens split at commas outside parentheses.</summary>
    static List<List<Tok>> Podziel(List<Tok> t)
    {
        var vrlL = new List<List<Tok>> { new() };
        int vrlGl = 0;
        foreach (var x in t)
        {
            vrlGl += x.Jest("(") ? 1 : x.Jest(")") ? -1 : 0;
            if (vrlGl == 0 && x.Jest(",")) vrlL.Add(new()); else vrlL[^1].Add(x);
        }
        return vrlL.Where(l => l.Count > 0).ToList();
    }

    /// <summary>A command with the @variables it names bound (T-SQL names are case-insensitive, SQLite's are not).</summary>
    SqliteCommand Polecenie(string vrpSql, IEnumerable<Tok> vrpToki, Dictionary<string, object> zm)
    {
        if (vrpSql.Contains("sysdatabases", StringComparison.OrdinalIgnoreCase))
        {
            Sql("DELETE FROM temp.sysdatabases");
            var vrlNazwy = vrcSystemowe.Concat(Bazy(vrcKatalog)).ToList();
            for (int i = 0; i < vrlNazwy.Count; i++) Sql($"INSERT INTO temp.sysdatabases VALUES ('{vrlNazwy[i].Replace("'", "''")}', {i + 1}, {i + 1})");
        }
        var c = new SqliteCommand(vrpSql, vrcPol);
        foreach (var n in vrpToki.Where(x => x.R == Rodzaj.Slowo && x.T.StartsWith('@') && !x.T.StartsWith("@@")).Select(x => x.T).Distinct())
            c.Parameters.AddWithValue(n, zm.TryGetValue(n, out var v) ? Typy.DoSqlite(v) : throw new BladSql(137, $"Must declare the scalar variable \"{n}\"."));
        return c;
    }

    object Skalar(List<Tok> t, Dictionary<string, object> zm)
    {
        using var c = Polecenie(TSql.Tlumacz(t, Baza), t, zm);
        return c.ExecuteScalar() ?? DBNull.Value;
    }

    void Zapytanie(string vrpSql, List<Tok> t, Dictionary<string, object> zm, TdsPisarz w, int vrpPoziom)
    {
        byte vrlDone = vrpPoziom == 0 ? (byte)0xFD : (byte)0xFF;
        using var c = Polecenie(vrpSql, t, zm);
        using var r = c.ExecuteReader();
        if (r.FieldCount == 0)
        {
            bool vrlLiczy = t[0].U is "INSERT" or "UPDATE" or "DELETE";
            w.Koniec(vrlDone, (ushort)(vrlLiczy ? 0x11 : 0x01), 0xC3, vrlLiczy ? Math.Max(0, r.RecordsAffected) : 0);
            return;
        }
        var vrlWiersze = new List<object[]>();
        while (r.Read()) { var v = new object[r.FieldCount]; r.GetValues(v); vrlWiersze.Add(v); }
        var vrlDekl = Deklaracje(vrpSql);
        var vrlKol = Enumerable.Range(0, r.FieldCount).Select(i => Typy.Ustal(r.GetName(i), vrlDekl[i], vrlWiersze, i)).ToList();
        var vrlT = new TdsPisarz();
        Typy.Metadane(vrlT, vrlKol);
        foreach (var v in vrlWiersze) Typy.Wiersz(vrlT, vrlKol, v);
        w.Bajty(vrlT.Bufor.ToArray());
        w.Koniec(vrlDone, 0x11, 0xC1, vrlWiersze.Count);
    }

    /// <summary>Declared types with their sizes (the ADO.NET reader drops the part in parentheses).</summary>
    string[] Deklaracje(string vrpSql)
    {
        raw.sqlite3_prepare_v2(vrcPol.Handle, vrpSql, out sqlite3_stmt st);
        try { return Enumerable.Range(0, raw.sqlite3_column_count(st)).Select(i => raw.sqlite3_column_decltype(st, i).utf8_to_string()).ToArray(); }
        finally { st.Dispose(); }
    }

    /// <summary>Calls a procedure made by CREATE PROCEDURE; arguments by name or by position, defaults from its declaration.</summary>
    public void Wywolaj(string vrpNazwa, List<(string Nazwa, object Wartosc)> vrpArg, TdsPisarz w, int vrpPoziom)
    {
        string vrlPar, vrlCialo;
        using (var c = new SqliteCommand("SELECT parametry, cialo FROM __procedury WHERE nazwa = @n", vrcPol))
        {
            c.Parameters.AddWithValue("@n", vrpNazwa);
            using var r = c.ExecuteReader();
            if (!r.Read()) throw new BladSql(2812, $"Could not find stored procedure '{vrpNazwa}'.");
            vrlPar = r.GetString(0); vrlCialo = r.GetString(1);
        }
        var zm = new Dictionary<string, object>(vrcBezWielkosci);
        var vrlTok = TSql.Tokeny(vrlPar);
        if (vrlTok.Count > 0 && vrlTok[0].Jest("(")) vrlTok = vrlTok.Skip(1).SkipLast(1).ToList();
        var vrlDekl = Podziel(vrlTok);
        for (int i = 0; i < vrlDekl.Count; i++)
        {
            string n = vrlDekl[i][0].T;
            int r = vrlDekl[i].FindIndex(x => x.Jest("="));
            var a = vrpArg.FirstOrDefault(x => vrcBezWielkosci.Equals(x.Nazwa, n));
            if (a.Nazwa == null && i < vrpArg.Count && vrpArg[i].Nazwa == null) a = vrpArg[i];
            zm[n] = a.Nazwa != null || i < vrpArg.Count && vrpArg[i].Nazwa == null ? a.Wartosc
                : r >= 0 ? Skalar(vrlDekl[i].Skip(r + 1).TakeWhile(x => !x.Jest("OUTPUT") && !x.Jest("OUT")).Prepend(new Tok(Rodzaj.Slowo, "SELECT", 0)).ToList(), zm)
                : throw new BladSql(201, $"Procedure or function '{vrpNazwa}' expects parameter '{n}', which was not supplied.");
        }
        Partia(vrlCialo, zm, w, vrpPoziom);
    }

    public void Dispose() => vrcPol?.Dispose();
}
