// Stand-in for the company's KOST SOAP web service (kost.asmx), which can't be had here.
// It does the real work on a working copy of kost.xml: checks the login, serves master data and the
// business info, stores received bookings and new barcodes, and decodes its negative answers.
// Start: dotnet KostServer.dll --urls http://127.0.0.1:5080 [--data DIR]  (DIR: where the working copy lives)
using System.Data;
using System.ServiceModel;
using System.Xml.Serialization;
using SoapCore;

var data = Path.GetFullPath(args.SkipWhile(a => a != "--data").Skip(1).FirstOrDefault()
    ?? Path.Combine(Path.GetTempPath(), "zennonor-kost"));
Directory.CreateDirectory(data);
File.Copy(Path.Combine(AppContext.BaseDirectory, "kost.xml"), Path.Combine(data, "kost.xml"), true);

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSoapCore();
builder.Services.AddSingleton<IKost>(new Kost(Path.Combine(data, "kost.xml")));
var app = builder.Build();
app.UseRouting();
((IApplicationBuilder)app).UseSoapEndpoint<IKost>("/kost.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
Console.WriteLine("KOST stand-in, data in " + data);
app.Run();

[XmlType(Namespace = "http://tempuri.org")]
public class PPCBarcode
{
    public string IDCode { get; set; }
    public string Barcode { get; set; }
    public string BarcodeBekannt { get; set; }
    public string Gruppe { get; set; }
}

[XmlType(Namespace = "http://tempuri.org")]
public class PPCErfDetail2
{
    public string Barcode { get; set; }
    public string IDCode { get; set; }
    public string Art { get; set; }
    public float MengeEKEH { get; set; }
    public float MengeREZEH { get; set; }
}

[XmlType(Namespace = "http://tempuri.org")]
public class PPCErf2
{
    public DateTime Datum { get; set; }
    public string NamePPC { get; set; }
    public string KsCode { get; set; }
    public string KsCode2 { get; set; }
    public string Bemerkung { get; set; }
    public string Art { get; set; }
    public PPCErfDetail2[] Positionen { get; set; }
}

[ServiceContract(Namespace = "http://tempuri.org")]
public interface IKost
{
    [OperationContract(Action = "http://tempuri.org/AEBetriebsinfo")] string AEBetriebsinfo(string BCode, string User, string Pass);
    [OperationContract(Action = "http://tempuri.org/AEKostenstellen")] DataTable AEKostenstellen(string BCode, string User, string Pass);
    [OperationContract(Action = "http://tempuri.org/AEStammdaten")] DataTable AEStammdaten(string BCode, string User, string Pass);
    [OperationContract(Action = "http://tempuri.org/EkaOhneBarcodes")] DataTable EkaOhneBarcodes(string BCode, string User, string Pass);
    [OperationContract(Action = "http://tempuri.org/SchreibeBarcodesFuerArtikel")] int SchreibeBarcodesFuerArtikel(string BCode, string User, string Pass, PPCBarcode[] Barcodes);
    [OperationContract(Action = "http://tempuri.org/AEUebernehmen2")] int AEUebernehmen2(string BCode, string User, string Pass, PPCErf2 Erf);
    [OperationContract(Action = "http://tempuri.org/FehlernummerDekodieren")] string FehlernummerDekodieren(int Fehlernummer);
    [OperationContract(Action = "http://tempuri.org/AktuellesDatum")] DateTime AktuellesDatum();
    [OperationContract(Action = "http://tempuri.org/WebserviceVersion")] string WebserviceVersion();
    [OperationContract(Action = "http://tempuri.org/AktuelleAEVersion")] string AktuelleAEVersion();
}

public class Kost(string file) : IKost
{
    const int LoginRefused = -1, UnknownCostCentre = -2, UnknownArticle = -3, NoPositions = -4;
    static readonly Dictionary<int, string> Errors = new()
    {
        [LoginRefused] = "Anmeldung abgelehnt: Betriebscode, Benutzer oder Passwort falsch.",
        [UnknownCostCentre] = "Kostenstelle unbekannt.",
        [UnknownArticle] = "Artikel unbekannt.",
        [NoPositions] = "Buchung ohne Positionen.",
    };
    readonly object gate = new();

    DataSet Load()
    {
        var ds = new DataSet();
        ds.ReadXml(file);
        return ds;
    }

    static DataTable Table(DataSet ds, string name, params string[] columns)
    {
        var t = ds.Tables[name] ?? ds.Tables.Add(name);
        foreach (var c in columns) if (!t.Columns.Contains(c)) t.Columns.Add(c);
        return t;
    }

    static bool LoggedIn(DataSet ds, string bCode, string user, string pass) =>
        ds.Tables["Login"].Rows.Cast<DataRow>().Any(r => (string)r["BCode"] == bCode && (string)r["User"] == user && (string)r["Pass"] == pass);

    DataSet Checked(string bCode, string user, string pass)
    {
        var ds = Load();
        if (!LoggedIn(ds, bCode, user, pass)) throw new FaultException(Errors[LoginRefused]);
        return ds;
    }

    DataTable Copy(string bCode, string user, string pass, string table)
    {
        var t = Checked(bCode, user, pass).Tables[table].Copy();
        t.TableName = table;
        return t;
    }

    public string AEBetriebsinfo(string BCode, string User, string Pass)
    {
        var info = new DataTable("info");
        info.Columns.Add("name");
        info.Columns.Add("value");
        foreach (DataRow r in Checked(BCode, User, Pass).Tables["info"].Rows)
            if ((string)r["User"] == User) info.Rows.Add(r["name"], r["value"]);
        var answer = new DataSet("Betriebsinfo");
        answer.Tables.Add(info);
        using var w = new StringWriter();
        answer.WriteXml(w);
        return w.ToString();
    }

    public DataTable AEKostenstellen(string BCode, string User, string Pass) => Copy(BCode, User, Pass, "Kostenstellen");
    public DataTable AEStammdaten(string BCode, string User, string Pass) => Copy(BCode, User, Pass, "Stammdaten");
    public DataTable EkaOhneBarcodes(string BCode, string User, string Pass) => Copy(BCode, User, Pass, "EkaOhneBarcodes");

    /// <summary>Gives each article its new barcode: an article without barcode (by IDCode) moves to the
    /// master data, a known article (by BarcodeBekannt) gets a second row. Answers how many were stored.</summary>
    public int SchreibeBarcodesFuerArtikel(string BCode, string User, string Pass, PPCBarcode[] Barcodes)
    {
        lock (gate)
        {
            var ds = Load();
            if (!LoggedIn(ds, BCode, User, Pass)) return LoginRefused;
            var master = ds.Tables["Stammdaten"];
            int stored = 0;
            foreach (var b in Barcodes ?? [])
            {
                var known = master.Rows.Cast<DataRow>().FirstOrDefault(r => b.BarcodeBekannt != "" && (string)r["Barcode"] == b.BarcodeBekannt);
                var without = ds.Tables["EkaOhneBarcodes"].Rows.Cast<DataRow>().FirstOrDefault(r => (string)r["IDCode"] == b.IDCode);
                if (known != null)
                {
                    var row = master.Rows.Add(known.ItemArray);
                    row["Barcode"] = b.Barcode;
                }
                else if (without != null)
                {
                    master.Rows.Add(b.Barcode, "0", without["Bezeichnung"], without["altBez"],
                        $"{without["EKEH"]}={without["RMenge"]}*{without["REZEH"]}", b.Gruppe, without["ECNr"], "0");
                    without.Delete();
                }
                else return UnknownArticle;
                stored++;
            }
            ds.WriteXml(file);
            return stored;
        }
    }

    /// <summary>Stores a booking with its positions and answers its new number.</summary>
    public int AEUebernehmen2(string BCode, string User, string Pass, PPCErf2 Erf)
    {
        lock (gate)
        {
            var ds = Load();
            if (!LoggedIn(ds, BCode, User, Pass)) return LoginRefused;
            var centres = ds.Tables["Kostenstellen"].Rows.Cast<DataRow>().Select(r => (string)r["KSCode"]).Append("HAUPTLAGER").ToList();
            if (Erf.Art != "PFL" && !centres.Contains(Erf.KsCode)) return UnknownCostCentre;
            if (!string.IsNullOrEmpty(Erf.KsCode2) && !centres.Contains(Erf.KsCode2)) return UnknownCostCentre;
            var positions = Erf.Positionen ?? [];
            if (positions.Length == 0) return NoPositions;
            var barcodes = ds.Tables["Stammdaten"].Rows.Cast<DataRow>().Select(r => (string)r["Barcode"]).ToHashSet();
            var codes = ds.Tables["EkaOhneBarcodes"].Rows.Cast<DataRow>().Select(r => (string)r["IDCode"]).ToHashSet();
            if (positions.Any(p => !barcodes.Contains(p.Barcode ?? "") && !codes.Contains(p.IDCode ?? "") && p.Art is not ("WE" or "PF" or "VF")))
                return UnknownArticle;
            var bookings = Table(ds, "Buchungen", "Nr", "User", "Art", "KsCode", "KsCode2", "Bemerkung", "Datum", "NamePPC");
            int nr = bookings.Rows.Cast<DataRow>().Select(r => int.Parse((string)r["Nr"])).DefaultIfEmpty(1000).Max() + 1;
            bookings.Rows.Add(nr.ToString(), User, Erf.Art, Erf.KsCode, Erf.KsCode2, Erf.Bemerkung, Erf.Datum.ToString("s"), Erf.NamePPC);
            var lines = Table(ds, "Positionen", "Nr", "Barcode", "IDCode", "Art", "MengeEKEH", "MengeREZEH");
            foreach (var p in positions)
                lines.Rows.Add(nr.ToString(), p.Barcode, p.IDCode, p.Art, p.MengeEKEH.ToString(System.Globalization.CultureInfo.InvariantCulture), p.MengeREZEH.ToString(System.Globalization.CultureInfo.InvariantCulture));
            ds.WriteXml(file);
            return nr;
        }
    }

    public string FehlernummerDekodieren(int Fehlernummer) =>
        Errors.TryGetValue(Fehlernummer, out var text) ? text : "Unbekannte Fehlernummer " + Fehlernummer;

    public DateTime AktuellesDatum() => DateTime.Now;

    public string WebserviceVersion() => (string)Load().Tables["Version"].Rows[0]["Webservice"];

    /// <summary>"version|file" of the newest app; the version alone while no file is published for it.</summary>
    public string AktuelleAEVersion()
    {
        var v = Load().Tables["Version"].Rows[0];
        return v["File"] is string file && file != "" ? v["App"] + "|" + file : (string)v["App"];
    }
}
