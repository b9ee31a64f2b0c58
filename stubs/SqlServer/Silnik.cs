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

    static List<string> Bazy(string vrpKatalog) =>
        Directory.GetFiles(vrpKatalog, "*.db").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, vrcBezWielkosci).ToList();

    /// <summary>Makes the database current; the system databases are empty in-memory ones.</summary>
    public void Otworz(string vrpNazwa)
    {
        string vrlPlik = null;
        var vrlNazwa = vrcSystemowe.FirstOrDefault(s => vrcBezWielkosci.Equals(s, vrpNazwa));
        if (vrlNazwa == null)
        {
            vrlNazwa = Bazy(vrcKatalog).FirstOrDefault(b => vrcBezWielkosci.Equals(b, vrpNazwa))
                ?? throw new BladSql(911, $"Database '{vrpNazwa}' does not exist. Make sure that the name is entered correctly.");
            vrlPlik = Path.Combine(vrcKatalog, vrlNazwa + ".db");
        }
        vrcPol = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = vrlPlik ?? ":memory:", Pooling = false }.ToString());
        vrcPol.Open();
        Baza = vrlNazwa;
        // Every opened database file gets this table, and sysobjects below then lists it as a user
        // table; SQL Server keeps procedures in its catalog instead.
        Sql("CREATE TABLE IF NOT EXISTS __procedury(nazwa TEXT PRIMARY KEY COLLATE NOCASE, parametry TEXT, cialo TEXT)");
        Sql("CREATE TEMP TABLE sysdatabases(name TEXT COLLATE NOCASE, database_id INT)");
        // Only tables, views and procedures appear, while SQL Server's sysobjects also lists keys,
        // constraints, triggers and other objects.
        Sql("CREATE TEMP VIEW sysobjects AS SELECT rowid AS id, name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type " +
            "FROM main.sqlite_master WHERE type IN ('table', 'view') UNION ALL SELECT 1000000 + rowid, nazwa, 'P' FROM main.__procedury");
    }

    void Sql(string vrpSql) { using var c = new SqliteCommand(vrpSql, vrcPol); c.ExecuteNonQuery(); }

    /// <summary>Runs a batch (GO lines split it too); vrpPoziom 0 is the client's batch, 1 a procedure or sp_executesql.</summary>
    public void Partia(string vrpTekst, Dictionary<string, object> vrpZm, TdsPisarz w, int vrpPoziom)
    {
        // Lines holding only GO are split here, though SQL Server itself rejects GO, which only
        // client tools treat as a separator.
        foreach (var vrlPartia in TSql.Partie(vrpTekst))
            foreach (var vrlI in TSql.Podziel(vrlPartia))
                Wykonaj(vrlI, vrpZm, w, vrpPoziom);
    }

    void Wykonaj(Instrukcja vrpI, Dictionary<string, object> zm, TdsPisarz w, int vrpPoziom)
    {
        switch (vrpI)
        {
            case Warunek c:
                var vrlTok = TSql.Tokeny("SELECT CASE WHEN 1 THEN 1 ELSE 0 END");
                vrlTok.RemoveAt(3); vrlTok.InsertRange(3, c.War);
                using (var vrlP = Polecenie(TSql.Tlumacz(vrlTok), vrlTok, zm))
                {
                    if (Convert.ToInt64(vrlP.ExecuteScalar()) == 1) Wykonaj(c.Tak, zm, w, vrpPoziom);
                }
                return;
            case Procedura p:
                using (var c = new SqliteCommand("SELECT COUNT(*) FROM sysobjects WHERE name = @n", vrcPol))
                {
                    c.Parameters.AddWithValue("@n", p.Nazwa);
                    if ((long)c.ExecuteScalar() > 0) throw new BladSql(2714, $"There is already an object named '{p.Nazwa}' in the database.");
                    c.CommandText = "INSERT INTO __procedury VALUES (@n, @p, @c)";
                    c.Parameters.AddWithValue("@p", p.Parametry); c.Parameters.AddWithValue("@c", p.Cialo);
                    c.ExecuteNonQuery();
                }
                return;
        }
        var t = ((Prosta)vrpI).Toki;
        if (t[0].Jest("DROP") && t.Count > 2 && (t[1].Jest("PROC") || t[1].Jest("PROCEDURE")))
        {
            using var c = new SqliteCommand("DELETE FROM __procedury WHERE nazwa = @n", vrcPol);
            c.Parameters.AddWithValue("@n", t[^1].T);
            if (c.ExecuteNonQuery() == 0) throw new BladSql(3701, $"Cannot drop the procedure '{t[^1].T}', because it does not exist or you do not have permission.");
        }
        else Zapytanie(TSql.Tlumacz(t), t, zm, w, vrpPoziom);
    }

    /// <summary>A command with the @variables it names bound (T-SQL names are case-insensitive, SQLite's are not).</summary>
    SqliteCommand Polecenie(string vrpSql, IEnumerable<Tok> vrpToki, Dictionary<string, object> zm)
    {
        if (vrpSql.Contains("sysdatabases", StringComparison.OrdinalIgnoreCase))
        {
            Sql("DELETE FROM temp.sysdatabases");
            var vrlNazwy = vrcSystemowe.Concat(Bazy(vrcKatalog)).ToList();
            for (int i = 0; i < vrlNazwy.Count; i++)
            {
                using var vrlWstaw = new SqliteCommand("INSERT INTO temp.sysdatabases VALUES (@n, @i)", vrcPol);
                vrlWstaw.Parameters.AddWithValue("@n", vrlNazwy[i]);
                vrlWstaw.Parameters.AddWithValue("@i", i + 1);
                vrlWstaw.ExecuteNonQuery();
            }
        }
        var c = new SqliteCommand(vrpSql, vrcPol);
        // Values come only from RPC parameters, and a plain client batch starts with an empty set
        // and has no DECLARE, so any @variable in it ends in error 137; SQL Server lets the batch
        // declare its own.
        foreach (var n in vrpToki.Where(x => x.R == Rodzaj.Slowo && x.T.StartsWith('@')).Select(x => x.T).Distinct())
            c.Parameters.AddWithValue(n, zm.TryGetValue(n, out var v) ? Typy.DoSqlite(v) : throw new BladSql(137, $"Must declare the scalar variable \"{n}\"."));
        return c;
    }

    /// <summary>A result set (COLMETADATA, ROWs) or a row count, each closed by DONE (DONEINPROC inside a procedure).</summary>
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

    /// <summary>Calls a procedure made by CREATE PROCEDURE with the arguments named in its declaration.</summary>
    public void Wywolaj(string vrpNazwa, Dictionary<string, object> vrpArg, TdsPisarz w)
    {
        string vrlPar, vrlCialo;
        using (var c = new SqliteCommand("SELECT parametry, cialo FROM __procedury WHERE nazwa = @n", vrcPol))
        {
            c.Parameters.AddWithValue("@n", vrpNazwa);
            using var r = c.ExecuteReader();
            if (!r.Read()) throw new BladSql(2812, $"Could not find stored procedure '{vrpNazwa}'.");
            vrlPar = r.GetString(0); vrlCialo = r.GetString(1);
        }
        // Every parameter named in the declaration must be passed, even one given a default value
        // there, which SQL Server lets the caller leave out.
        foreach (var n in TSql.Tokeny(vrlPar).Where(x => x.T.StartsWith('@')).Select(x => x.T))
            if (!vrpArg.ContainsKey(n)) throw new BladSql(201, $"Procedure or function '{vrpNazwa}' expects parameter '{n}', which was not supplied.");
        Partia(vrlCialo, vrpArg, w, 1);
    }

    public void Dispose() => vrcPol?.Dispose();
}
