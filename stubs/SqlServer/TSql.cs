// Stands in for Microsoft SQL Server (TDS front end over SQLite): splits T-SQL into statements and maps the
// T-SQL that SQLite lacks (and the project uses) to SQLite.
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServer;

enum Rodzaj { Slowo, Tekst, Nazwa, Liczba, Znak }

record Tok(Rodzaj R, string T, int Od)
{
    public string U => T.ToUpperInvariant();
    public bool Jest(string s) => (R == Rodzaj.Slowo || R == Rodzaj.Znak) && U == s;
}

abstract class Instrukcja { }
class Prosta : Instrukcja { public List<Tok> Toki = new(); public string Pierwsze => Toki[0].U; }
class Warunek : Instrukcja { public List<Tok> War = new(); public Instrukcja Tak, Nie; }
class Blok : Instrukcja { public List<Instrukcja> Lista; }
class Procedura : Instrukcja { public bool Zmien; public string Nazwa, Parametry, Cialo; }

static class TSql
{
    static readonly HashSet<string> vrcPoczatki = new() { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "EXEC", "EXECUTE",
        "SET", "DECLARE", "IF", "BEGIN", "PRINT", "RETURN", "USE", "COMMIT", "ROLLBACK", "TRUNCATE" };
    static readonly HashSet<string> vrcPrzedDalszym = new() { "ON", "UNION", "ALL", "EXCEPT", "INTERSECT", "AS", "(", "TABLE", "PROCEDURE", "PROC", "VIEW", "INDEX", "FOR" };
    static readonly HashSet<string> vrcTypyTekstowe = new() { "CHAR", "VARCHAR", "NCHAR", "NVARCHAR", "TEXT", "NTEXT", "SYSNAME" };
    public const string Teraz = "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))";

    /// <summary>Batches of a script, split at lines holding only GO.</summary>
    public static IEnumerable<string> Partie(string vrpSkrypt) =>
        Regex.Split(vrpSkrypt, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Where(p => p.Trim().Length > 0);

    public static List<Tok> Tokeny(string s)
    {
        var vrlL = new List<Tok>();
        for (int i = 0; i < s.Length;)
        {
            char c = s[i];
            int p = i;
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int k = s.IndexOf("*/", i + 2); i = k < 0 ? s.Length : k + 2; continue; }
            if ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'') { i++; c = '\''; }
            if (c == '\'' || c == '[' || c == '"')
            {
                char z = c == '[' ? ']' : c;
                var vrlT = new System.Text.StringBuilder();
                for (i++; i < s.Length; i++)
                {
                    if (s[i] == z) { if (i + 1 < s.Length && s[i + 1] == z) { vrlT.Append(z); i++; continue; } break; }
                    vrlT.Append(s[i]);
                }
                i++;
                vrlL.Add(new Tok(c == '\'' ? Rodzaj.Tekst : Rodzaj.Nazwa, vrlT.ToString(), p));
            }
            else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
            {
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || "_@#$".Contains(s[i]))) i++;
                vrlL.Add(new Tok(Rodzaj.Slowo, s[p..i], p));
            }
            else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
            {
                while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
                vrlL.Add(new Tok(Rodzaj.Liczba, s[p..i], p));
            }
            else
            {
                i += i + 1 < s.Length && new[] { "<>", "!=", ">=", "<=", "||" }.Contains(s.Substring(i, 2)) ? 2 : 1;
                vrlL.Add(new Tok(Rodzaj.Znak, s[p..i], p));
            }
        }
        return vrlL;
    }

    /// <summary>The statements of one batch: IF/ELSE, BEGIN..END and CREATE PROCEDURE kept as structure.</summary>
    public static List<Instrukcja> Podziel(string vrpTekst) { var p = new Parser { t = Tokeny(vrpTekst), src = vrpTekst }; return p.Lista(false); }

    class Parser
    {
        public List<Tok> t; public string src; int i;
        bool Jest(int k, string s) => k < t.Count && t[k].Jest(s);

        public List<Instrukcja> Lista(bool vrpBlok)
        {
            var vrlL = new List<Instrukcja>();
            while (i < t.Count)
            {
                if (Jest(i, ";")) { i++; continue; }
                if (vrpBlok && Jest(i, "END")) { i++; break; }
                vrlL.Add(Jedna());
            }
            return vrlL;
        }

        Instrukcja Jedna()
        {
            if (Jest(i, "IF"))
            {
                var w = new Warunek();
                int vrlGl = 0;
                for (i++; i < t.Count && !(vrlGl == 0 && t[i].R == Rodzaj.Slowo && vrcPoczatki.Contains(t[i].U)); i++)
                {
                    vrlGl += Jest(i, "(") ? 1 : Jest(i, ")") ? -1 : 0;
                    w.War.Add(t[i]);
                }
                w.Tak = Jedna();
                while (Jest(i, ";")) i++;
                if (Jest(i, "ELSE")) { i++; w.Nie = Jedna(); }
                return w;
            }
            if (Jest(i, "BEGIN") && !Jest(i + 1, "TRAN") && !Jest(i + 1, "TRANSACTION")) { i++; return new Blok { Lista = Lista(true) }; }
            int p = Jest(i, "CREATE") && Jest(i + 1, "OR") && Jest(i + 2, "ALTER") ? i + 2 : i;
            if ((Jest(p, "CREATE") || Jest(p, "ALTER")) && (Jest(p + 1, "PROC") || Jest(p + 1, "PROCEDURE")))
            {
                var vrlP = new Procedura { Zmien = p != i || Jest(p, "ALTER") };
                int k = p + 2;
                for (; k < t.Count && (t[k].R == Rodzaj.Nazwa || t[k].R == Rodzaj.Slowo && !t[k].T.StartsWith('@') && !Jest(k, "AS") || Jest(k, ".")); k++)
                    if (!Jest(k, ".")) vrlP.Nazwa = t[k].T;
                int a = k;
                while (a < t.Count && !Jest(a, "AS")) a++;
                if (a + 1 >= t.Count) throw new BladSql(102, "Incorrect syntax near the keyword 'PROCEDURE'.");
                vrlP.Parametry = k < a ? src[t[k].Od..t[a].Od] : "";
                vrlP.Cialo = src[t[a + 1].Od..];
                i = t.Count;
                return vrlP;
            }
            return Prosta();
        }

        Instrukcja Prosta()
        {
            var s = new Prosta();
            s.Toki.Add(t[i++]);
            int vrlGl = 0, vrlCase = 0;
            bool vrlByloSelect = false;
            for (; i < t.Count; i++)
            {
                var k = t[i];
                if (k.Jest("(")) vrlGl++;
                else if (k.Jest(")")) vrlGl--;
                else if (k.Jest(";") && vrlGl == 0) { i++; break; }
                else if (k.R == Rodzaj.Slowo && vrlGl == 0)
                {
                    string u = k.U, vrlPoprz = t[i - 1].U;
                    if (u == "CASE") vrlCase++;
                    else if (u == "END" && vrlCase > 0) vrlCase--;
                    else if (u == "END" || u == "ELSE" && vrlCase == 0) break;
                    else if (vrcPoczatki.Contains(u) && !vrcPrzedDalszym.Contains(vrlPoprz)
                        && !(u == "SELECT" && s.Pierwsze == "INSERT" && !vrlByloSelect) && !(u == "SET" && s.Pierwsze == "UPDATE")
                        && !(s.Pierwsze == "ALTER" && u is "DROP" or "ALTER")) break;
                    if (u == "SELECT" || u == "VALUES") vrlByloSelect = true;
                }
                s.Toki.Add(k);
            }
            return s;
        }
    }

    /// <summary>One statement's tokens as SQLite text.</summary>
    public static string Tlumacz(List<Tok> t, string vrpBaza)
    {
        var o = new List<string>();
        bool vrlTabela = t.Count > 1 && (t[0].Jest("CREATE") || t[0].Jest("ALTER")) && t[1].Jest("TABLE");
        var vrlLimity = new Dictionary<int, string>();
        int vrlGl = 0, vrlKolPoczatek = -1, vrlKolPoz = 0;
        bool vrlTozsamosc = false;
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            bool Dalej(int n, string s) => i + n < t.Count && t[i + n].Jest(s);
            if (vrlTabela && (vrlGl == 1 && k.Jest(",") || vrlGl == 0 && (k.Jest("(") || k.Jest("ADD"))))
            {
                vrlGl += k.Jest("(") ? 1 : 0;
                o.Add(k.T); vrlKolPoczatek = o.Count - 1; vrlKolPoz = 0; vrlTozsamosc = false;
                continue;
            }
            if (vrlGl == 1 || vrlGl == 0 && vrlKolPoczatek >= 0) vrlKolPoz++;
            switch (k.R)
            {
                case Rodzaj.Nazwa:
                    if (k.U == "DBO" && Dalej(1, ".")) { i++; break; }
                    o.Add("\"" + k.T.Replace("\"", "\"\"") + "\"");
                    break;
                case Rodzaj.Tekst:
                    o.Add("'" + Data(k.T).Replace("'", "''") + "'");
                    break;
                case Rodzaj.Znak:
                    if (k.Jest("(")) vrlGl++;
                    if (k.Jest(")")) { if (vrlLimity.Remove(vrlGl, out var n)) o.Add("LIMIT " + n); vrlGl--; }
                    o.Add(k.T);
                    break;
                case Rodzaj.Slowo:
                    string u = k.U;
                    if (u == "DBO" && Dalej(1, ".")) { i++; break; }
                    if (u == "MASTER" && Dalej(1, ".")) { while (Dalej(1, ".")) i++; break; }
                    if (u == "SYS" && Dalej(1, ".") && i + 2 < t.Count) { o.Add("sys" + t[i + 2].T); i += 2; break; }
                    if (u == "ISNULL") { o.Add("IFNULL"); break; }
                    if (u == "LEN") { o.Add("LENGTH"); break; }
                    if (u == "@@IDENTITY") { o.Add("last_insert_rowid()"); break; }
                    if ((u == "GETDATE" || u == "SCOPE_IDENTITY" || u == "DB_NAME") && Dalej(1, "(") && Dalej(2, ")"))
                    {
                        o.Add(u == "GETDATE" ? Teraz : u == "DB_NAME" ? "'" + vrpBaza + "'" : "last_insert_rowid()");
                        i += 2; break;
                    }
                    if (u == "OBJECT_ID" && Dalej(1, "(") && i + 2 < t.Count)
                    {
                        o.Add("(SELECT id FROM sysobjects WHERE name = '" + t[i + 2].T.Split('.')[^1].Trim('[', ']') + "')");
                        while (!Dalej(0, ")")) i++;
                        break;
                    }
                    if (u == "TOP" && o.Count > 0 && (o[^1].ToUpperInvariant() is "SELECT" or "DISTINCT"))
                    {
                        if (Dalej(1, "(")) { vrlLimity[vrlGl] = t[i + 2].T; i += 3; } else vrlLimity[vrlGl] = t[++i].T;
                        break;
                    }
                    if (u == "WITH" && Dalej(1, "(") && Dalej(2, "NOLOCK")) { i += 3; break; }
                    if (u is "CLUSTERED" or "NONCLUSTERED") break;
                    if (vrlTabela && u == "IDENTITY" && Dalej(1, "("))
                    {
                        o.RemoveRange(vrlKolPoczatek + 2, o.Count - vrlKolPoczatek - 2);
                        o.Add("INTEGER PRIMARY KEY AUTOINCREMENT");
                        while (!Dalej(0, ")")) i++;
                        vrlTozsamosc = true;
                        break;
                    }
                    if (vrlTozsamosc && u == "PRIMARY" && Dalej(1, "KEY")) { i++; break; }
                    if (u == "MAX" && o.Count > 0 && o[^1] == "(" && Dalej(1, ")")) { o.Add("-1"); break; }
                    o.Add(k.T);
                    if (vrlTabela && vrlKolPoz == 2 && vrcTypyTekstowe.Contains(u))
                    {
                        if (Dalej(1, "(")) { for (i++; !Dalej(0, ")"); i++) o.Add(t[i].Jest("MAX") ? "-1" : t[i].T); o.Add(")"); }
                        o.Add("COLLATE NOCASE");
                    }
                    break;
                default:
                    o.Add(k.T);
                    break;
            }
        }
        if (vrlLimity.Remove(0, out var vrlN)) o.Add("LIMIT " + vrlN);
        return string.Join(" ", o);
    }

    /// <summary>Date-like literals in the one stored form (yyyy-MM-dd HH:mm:ss.fff), so text comparison orders them.</summary>
    static string Data(string s) =>
        Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d([ T]\d\d:\d\d(:\d\d(\.\d{1,7})?)?)?$")
        && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d.ToString(Typy.FormatDaty, CultureInfo.InvariantCulture) : s;
}

/// <summary>A T-SQL error with its SQL Server number.</summary>
class BladSql : Exception { public int Numer; public BladSql(int vrpNumer, string vrpTresc) : base(vrpTresc) { Numer = vrpNumer; } }
