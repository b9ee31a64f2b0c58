// Stands in for Microsoft SQL Server (TDS front end over SQLite): splits T-SQL into statements and maps the
// T-SQL that SQLite lacks (and the project uses) to SQLite.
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
class Warunek : Instrukcja { public List<Tok> War = new(); public Instrukcja Tak; }
class Procedura : Instrukcja { public string Nazwa, Parametry, Cialo; }

static class TSql
{
    static readonly HashSet<string> vrcPoczatki = new() { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "IF" };
    static readonly HashSet<string> vrcPrzedDalszym = new() { "ON", "UNION", "ALL", "EXCEPT", "INTERSECT", "AS", "(", "TABLE", "PROCEDURE", "PROC", "VIEW" };
    static readonly HashSet<string> vrcTypyTekstowe = new() { "CHAR", "VARCHAR", "NCHAR", "NVARCHAR" };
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
            if (char.IsWhiteSpace(c) || c == '\0') { i++; continue; }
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

    /// <summary>The statements of one batch (T-SQL needs no semicolons between them): IF and CREATE PROCEDURE kept as structure.</summary>
    public static List<Instrukcja> Podziel(string vrpTekst) => new Parser { t = Tokeny(vrpTekst), src = vrpTekst }.Lista();

    class Parser
    {
        public List<Tok> t; public string src; int i;
        bool Jest(int k, string s) => k < t.Count && t[k].Jest(s);

        public List<Instrukcja> Lista()
        {
            var vrlL = new List<Instrukcja>();
            while (i < t.Count)
            {
                if (Jest(i, ";")) { i++; continue; }
                vrlL.Add(Jedna());
            }
            return vrlL;
        }

        Instrukcja Jedna()
        {
            // IF takes a single following statement as its branch, with no ELSE and no BEGIN...END
            // block, both of which T-SQL allows; the condition ends at the first statement keyword
            // outside parentheses.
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
                return w;
            }
            if (Jest(i, "CREATE") && (Jest(i + 1, "PROC") || Jest(i + 1, "PROCEDURE")))
            {
                var vrlP = new Procedura();
                int k = i + 2;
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
            int vrlGl = 0;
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
                    if (vrcPoczatki.Contains(u) && !vrcPrzedDalszym.Contains(vrlPoprz) && !(u == "SELECT" && s.Pierwsze == "INSERT" && !vrlByloSelect)) break;
                    if (u == "SELECT" || u == "VALUES") vrlByloSelect = true;
                }
                s.Toki.Add(k);
            }
            return s;
        }
    }

    /// <summary>One statement's tokens as SQLite text: [names] quoted, dbo. dropped, ISNULL, GETDATE(), OBJECT_ID('x'),
    /// sys.databases; text columns of CREATE TABLE compare case-insensitively as under Polish_CI_AS.</summary>
    public static string Tlumacz(List<Tok> t)
    {
        // Only the constructs listed above are rewritten; others, such as TOP, CONVERT or DATEADD,
        // reach SQLite unchanged, and SQLite does not know them.
        var o = new List<string>();
        bool vrlTabela = t.Count > 1 && t[0].Jest("CREATE") && t[1].Jest("TABLE");
        int vrlGl = 0, vrlKolPoz = 0;
        for (int i = 0; i < t.Count; i++)
        {
            var k = t[i];
            bool Dalej(int n, string s) => i + n < t.Count && t[i + n].Jest(s);
            if (vrlTabela && (vrlGl == 1 && k.Jest(",") || vrlGl == 0 && k.Jest("(")))
            {
                vrlGl += k.Jest("(") ? 1 : 0;
                o.Add(k.T); vrlKolPoz = 0;
                continue;
            }
            if (vrlGl == 1) vrlKolPoz++;
            string u = k.U;
            if (k.R == Rodzaj.Nazwa || k.R == Rodzaj.Slowo)
            {
                if (u == "DBO" && Dalej(1, ".")) { i++; continue; }
                if (k.R == Rodzaj.Nazwa) { o.Add("\"" + k.T.Replace("\"", "\"\"") + "\""); continue; }
            }
            switch (k.R)
            {
                case Rodzaj.Tekst:
                    o.Add("'" + k.T.Replace("'", "''") + "'");
                    break;
                case Rodzaj.Znak:
                    vrlGl += k.Jest("(") ? 1 : k.Jest(")") ? -1 : 0;
                    o.Add(k.T);
                    break;
                case Rodzaj.Slowo when u == "SYS" && Dalej(1, ".") && i + 2 < t.Count:
                    o.Add("sys" + t[i + 2].T); i += 2;
                    break;
                case Rodzaj.Slowo when u == "ISNULL":
                    o.Add("IFNULL");
                    break;
                case Rodzaj.Slowo when u == "GETDATE" && Dalej(1, "(") && Dalej(2, ")"):
                    o.Add(Teraz); i += 2;
                    break;
                case Rodzaj.Slowo when u == "OBJECT_ID" && Dalej(1, "(") && i + 2 < t.Count:
                    // The lookup uses only the last part of the name and skips any type argument,
                    // unlike SQL Server, which resolves the schema and checks the type.
                    o.Add("(SELECT id FROM sysobjects WHERE name = '" + t[i + 2].T.Split('.')[^1].Trim('[', ']').Replace("'", "''") + "')");
                    while (!Dalej(0, ")")) i++;
                    break;
                default:
                    o.Add(k.T);
                    if (vrlTabela && vrlKolPoz == 2 && vrcTypyTekstowe.Contains(u))
                    {
                        if (Dalej(1, "(")) for (i++; i < t.Count; i++) { o.Add(t[i].T); if (t[i].Jest(")")) break; }
                        // SQLite's NOCASE folds only ASCII letters, so Polish letters such as Ą
                        // and ą still compare as different, unlike under Polish_CI_AS.
                        o.Add("COLLATE NOCASE");
                    }
                    break;
            }
        }
        return string.Join(" ", o);
    }
}

/// <summary>A T-SQL error with its SQL Server number.</summary>
class BladSql : Exception { public int Numer; public BladSql(int vrpNumer, string vrpTresc) : base(vrpTresc) { Numer = vrpNumer; } }
