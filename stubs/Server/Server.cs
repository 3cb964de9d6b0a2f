// Stand-in for the app's back-end (api.php) and the SAP stock-on-hand OData service: one small HTTP
// server on 127.0.0.1, working on the data in data.json beside it (kept in memory while it runs).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

public class StandInServer
{
    readonly HttpListener listener = new HttpListener();
    readonly string dataFile;
    JObject data;
    int next;

    public StandInServer(string prefix, string dataFile)
    {
        this.dataFile = dataFile;
        Reset();
        listener.Prefixes.Add(prefix);
        listener.Start();
        listener.BeginGetContext(Serve, null);
    }

    public static void Main(string[] args)
    {
        var prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
        new StandInServer(prefix, Path.Combine(AppContext.BaseDirectory, "data.json"));
        Console.WriteLine("Stand-in server on " + prefix);
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }

    public void Reset() { lock (listener) { data = JObject.Parse(File.ReadAllText(dataFile)); next = 3000; } }

    void Serve(IAsyncResult result)
    {
        HttpListenerContext context;
        try { context = listener.EndGetContext(result); listener.BeginGetContext(Serve, null); }
        catch (Exception) { return; }
        var q = context.Request.QueryString;
        string body = new StreamReader(context.Request.InputStream).ReadToEnd(), reply;
        try { lock (listener) reply = context.Request.Url.AbsolutePath.EndsWith("api.php") ? Api(q["c"] + "/" + q["m"], q, body) : Sap(q["$filter"] ?? ""); }
        catch (Exception e) { reply = Error(e.Message).ToString(); }
        var bytes = Encoding.UTF8.GetBytes(reply);
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    JArray Table(string name) => (JArray)data[name];
    JToken Store(string code) => Table("stores").FirstOrDefault(s => (string)s["StoreCode"] == code);
    static JObject Error(string message) => new JObject { ["results"] = null, ["ERROR"] = message };
    static JObject Success(string message, JToken results = null) => new JObject { ["results"] = results, ["SUCCESS"] = message };
    static bool Matches(JToken row, string key, string wanted) => string.IsNullOrEmpty(wanted) || (string)row[key] == wanted;

    string Api(string call, System.Collections.Specialized.NameValueCollection q, string body)
    {
        string store = q["storeCode"];
        switch (call)
        {
            case "user/login":
                var user = Table("users").FirstOrDefault(u => (string)u["UserName"] == q["uname"] && (string)u["Password"] == (string)JObject.Parse(body)["password"]);
                if (user == null) return Error("Invalid user name or password").ToString();
                var details = (JObject)user.DeepClone();
                details.Remove("Password");
                details["StoreName"] = Store((string)user["StoreCode"])?["StoreName"];
                return Success("Login successful", details).ToString();
            case "gis1/listAll":
                return Success("GTIN patterns", Table("patterns")).ToString();
            case "passcode/checkCode":
                bool ok = Table("passcodes").Any(p => (string)p == q["code"]);
                return new JObject { ["success"] = ok ? 1 : 0, ["msg"] = ok ? "Passcode accepted" : "Invalid passcode" }.ToString();
            case "inbound/pending":
                return Success("Pending deliveries", new JArray(Table("deliveries").Where(d => (string)d["StoreCode"] == store && !(bool)d["Received"]))).ToString();
            case "inbound/submit":
                var number = (string)JObject.Parse(body)["DeliveryNumber"];
                var delivery = Table("deliveries").FirstOrDefault(d => (string)d["DeliveryNumber"] == number && !(bool)d["Received"]);
                if (delivery == null) return Error("Delivery " + number + " is not pending").ToString();
                delivery["Received"] = true;
                delivery["ReceivedBy"] = q["userID"];
                delivery["ItemList"] = JObject.Parse(body)["ItemList"];
                return Success("Delivery " + number + " received").ToString();
            case "stores/exceptList":
                return Success("Stores", new JArray(Table("stores").Where(s => (string)s["StoreCode"] != store))).ToString();
            case "outbound/pending":
                return Success("Pending transfers", new JArray(Table("consolidated").Where(t => (string)t["FromStoreCode"] == store)
                    .Select(t => { var r = (JObject)t.DeepClone(); r["ToStore"] = Store((string)t["ToStoreCode"])?["StoreName"]; return r; }))).ToString();
            case "outbound/submit":
                return SubmitTransfer(q, body).ToString();
            case "soh/getFilters":
                var own = Table("stock").Where(s => (string)s["StoreCode"] == store).ToList();
                JArray Distinct(string key) => new JArray(own.Select(s => (string)s[key]).Distinct().OrderBy(v => v));
                return Success("Filters", new JObject { ["Gender"] = Distinct("Gender"), ["Category"] = Distinct("Category"), ["Brands"] = Distinct("Brand") }).ToString();
            case "soh/pending":
                var items = Table("stock").Where(s => (string)s["StoreCode"] == store && Matches(s, "Category", q["category"]) && Matches(s, "Brand", q["brand"]) && Matches(s, "Gender", q["gender"]))
                    .Select(s => new JObject { ["StorageLocation"] = "0001", ["GlobalTradeItemNumber"] = s["GTIN"], ["SOHQuantity"] = s["SOH"] });
                return Success("Stock on hand", new JArray(new JObject { ["StoreCode"] = store, ["IsCompleted"] = false, ["ItemList"] = new JArray(items) })).ToString();
            case "soh/submit":
                var count = JObject.Parse(body);
                var fileName = "StockTake_" + count["StoreCode"] + "_" + next++ + ".csv";
                var lines = count["ItemList"].Select(i => i["GlobalTradeItemNumber"] + "," + i["SOHQuantity"] + "," + i["ScannedQTY"]);
                data["reports"] = data["reports"] ?? new JObject();
                data["reports"][fileName] = "GTIN,SOH,Counted\n" + string.Join("\n", lines);
                var submitted = Success("Successfully Submitted");
                submitted["fileName"] = fileName;
                return submitted.ToString();
            case "soh/mail":
                if (data["reports"]?[q["fileName"] ?? ""] == null) return Error("No report named " + q["fileName"]).ToString();
                return Success("Report " + q["fileName"] + " mailed").ToString();
        }
        return Error("Unknown call " + call).ToString();
    }

    JObject SubmitTransfer(System.Collections.Specialized.NameValueCollection q, string body)
    {
        var to = Store(q["toStoreCode"]);
        if (to == null) return Error("Unknown store " + q["toStoreCode"]);
        int id = int.Parse(q["id"] ?? "0");
        if (id > 0)
        {
            var pending = Table("consolidated").FirstOrDefault(t => (int)t["Id"] == id && (string)t["FromStoreCode"] == q["fromStoreCode"]);
            if (pending == null) return Error("Transfer " + id + " is not pending");
            pending.Remove();
        }
        var lines = JObject.Parse(body)["ItemList"].Where(i => (int)i["ScannedQTY"] > 0).Select(i => new JObject
        {
            ["ArticleNumber"] = "", ["GlobalTradeItemNumber"] = i["GlobalTradeItemNumber"], ["DeliveryItem"] = "", ["ActualQuantityDelivered"] = i["ScannedQTY"]
        });
        int number = next++;
        Table("deliveries").Add(new JObject
        {
            ["StoreCode"] = to["StoreCode"], ["DeliveryNumber"] = "DN" + number, ["OutboundNumber"] = "OB" + number, ["Received"] = false,
            ["TransferType"] = q["transferType"], ["FromStoreCode"] = q["fromStoreCode"], ["ItemList"] = new JArray(lines)
        });
        return Success("Transfer OB" + number + " sent to " + to["StoreName"]);
    }

    string Sap(string filter)
    {
        // Unlike an OData service, which evaluates the whole $filter expression, this stub takes
        // only the first Site eq literal and every GTIN eq literal and ignores any and/or between
        // them. It also turns doubled quotes back into one in the site literal but not in GTIN
        // literals, whereas OData does this in every string literal.
        var site = Regex.Match(filter, "Site eq '((?:[^']|'')*)'").Groups[1].Value.Replace("''", "'");
        var gtins = Regex.Matches(filter, "GTIN eq '([^']*)'").Select(m => m.Groups[1].Value).ToList();
        var rows = Table("stock").Where(s => (string)s["StoreCode"] == site && gtins.Contains((string)s["GTIN"]))
            .Select(s => new JObject { ["Site"] = site, ["GTIN"] = s["GTIN"], ["SOH"] = s["SOH"] });
        return new JObject { ["d"] = new JObject { ["results"] = new JArray(rows) } }.ToString();
    }
}
