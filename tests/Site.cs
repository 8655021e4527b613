/*
 * Runs the web site as an outside process for the tests and gives them direct access to its SQLite
 * database. The constructor picks a free loopback port, starts run.sh with that port and a new
 * database path in the environment, and polls until a page answers. Dispose stops the process and
 * deletes the file. Tests seed rows through Insert and AddUser, read results through Scalar and
 * Num, and make requests through Send, Get and Post. These sign in a user by building the login
 * cookie from the stored user name and the fixed password pw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

namespace EvreTix.Tests
{
    /// <summary>
    /// Starts the site with run.sh, as the README does, on a free loopback port with a fresh database.
    /// </summary>
    public class Site : IDisposable
    {
        readonly Process server;
        readonly string db = Path.Combine(Path.GetTempPath(), "evretix-" + Guid.NewGuid().ToString("N") + ".db");
        /// <summary>
        /// Cookies are off so the login cookie can be set on each request, and redirects are off so
        /// tests can read Location headers.
        /// </summary>
        readonly HttpClient http = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = false });
        int port;

        /// <summary>The web root.</summary>
        public readonly string Root;

        public Site()
        {
            // Binding to port 0 lets the system choose a free port; the listener is then stopped
            // so the server can take that port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // The web root is four directories above the folder of the test binaries.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            Root = root + "/src/EvreTix/WebSite";
            ProcessStartInfo psi = new ProcessStartInfo("bash", "\"" + root + "/run.sh\"") { UseShellExecute = false };
            psi.EnvironmentVariables["PORT"] = port.ToString();
            psi.EnvironmentVariables["EVRETIX_DB"] = db;
            server = Process.Start(psi);
            // Tries up to 240 times, half a second apart, about two minutes in all. A 302 from
            // this page to an anonymous request means the site is serving, and a refused
            // connection surfaces from .Result as AggregateException.
            for (int i = 0; i < 240; i++)
            {
                Thread.Sleep(500);
                // A null cookie selects the private string overload, so the probe goes out with no
                // login.
                try { if (Send("/User/Info/UserCarAdd.aspx", null).StatusCode == HttpStatusCode.Found) return; }
                catch (AggregateException) { }
            }
            throw new Exception("the site did not start");
        }

        public void Dispose()
        {
            // kill sends the default TERM signal, and the wait is capped at ten seconds before the
            // database file is removed.
            Process.Start("kill", server.Id.ToString()).WaitForExit();
            server.WaitForExit(10000);
            File.Delete(db);
        }

        /// <summary>A user row with password "pw"; columns and values of the row are given in pairs.</summary>
        public int AddUser(params object[] columns)
        {
            // Eight hex GUID characters give each user a unique name, which the login cookie
            // relies on to find the user.
            string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            List<object> args = new List<object> { "UserName", name, "UserPwd", "pw" };
            args.AddRange(columns);
            return Insert("Users", args.ToArray());
        }

        public int Insert(string table, params object[] columns)
        {
            string cols = "", vals = "";
            List<object> args = new List<object>();
            for (int i = 0; i < columns.Length; i += 2)
            {
                cols += (i > 0 ? "," : "") + columns[i];
                vals += (i > 0 ? "," : "") + "@" + args.Count;
                args.Add(columns[i + 1]);
            }
            return Convert.ToInt32(Scalar("INSERT INTO " + table + " (" + cols + ") VALUES (" + vals + "); SELECT last_insert_rowid()", args.ToArray()));
        }

        public object Scalar(string sql, params object[] args)
        {
            // Each call opens and disposes its own connection, so separate calls share no
            // transaction.
            using (SqliteConnection c = Open()) return Command(c, sql, args).ExecuteScalar();
        }

        public double Num(string sql, params object[] args)
        {
            return Convert.ToDouble(Scalar(sql, args));
        }

        public void Exec(string sql, params object[] args)
        {
            using (SqliteConnection c = Open()) Command(c, sql, args).ExecuteNonQuery();
        }

        SqliteConnection Open()
        {
            SqliteConnection c = new SqliteConnection("Data Source=" + db);
            c.Open();
            return c;
        }

        static SqliteCommand Command(SqliteConnection c, string sql, object[] args)
        {
            SqliteCommand cmd = new SqliteCommand(sql, c);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@" + i, args[i]);
            return cmd;
        }

        /// <summary>A request signed in by the login cookie of user id (none for 0), posting the form when given.</summary>
        public HttpResponseMessage Send(string path, int userID, IEnumerable<KeyValuePair<string, string>> form = null)
        {
            // The site reads the login from the UserState cookie; user id 0 sends no cookie.
            return Send(path, userID == 0 ? null : "UserState=UserName=" + Scalar("SELECT UserName FROM Users WHERE UserID=@0", userID) + "&Password=pw", form);
        }

        HttpResponseMessage Send(string path, string cookie, IEnumerable<KeyValuePair<string, string>> form = null)
        {
            HttpRequestMessage req = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, "http://127.0.0.1:" + port + path);
            if (cookie != null) req.Headers.Add("Cookie", cookie);
            if (form != null) req.Content = new FormUrlEncodedContent(form);
            // .Result blocks until the reply arrives, and network failures come wrapped in
            // AggregateException.
            return http.SendAsync(req).Result;
        }

        public string Get(string path, int userID)
        {
            return Send(path, userID).Content.ReadAsStringAsync().Result;
        }

        /// <summary>Posts back the page html as a browser would: its hidden fields, then the given name/value pairs.</summary>
        public string Post(string path, int userID, string html, params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // The regex only finds hidden inputs whose attributes come in the order type, name,
            // value. Values are HTML-decoded because the markup encodes them. Given pairs are
            // applied afterwards, so they overwrite hidden fields of the same name.
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\"[^>]*? name=\"([^\"]+)\"[^>]*? value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            return Send(path, userID, form).Content.ReadAsStringAsync().Result;
        }
    }

    /// <summary>
    /// One Site instance is shared by every test class in the "site" collection and is disposed
    /// after the last of them.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site> { }
}
