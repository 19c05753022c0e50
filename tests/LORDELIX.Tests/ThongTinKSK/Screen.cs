/*
 * Builds each test's screen. It runs the seed SQL and writes settings that point the portal and
 * signing URLs at the local StubServer. It resets the portal folder and writes the account and
 * credential files. Then it switches to the run folder and the vi-VN culture and creates the form
 * on its own open connection. Tests drive it with Get and Click and read results through Xml and
 * Held; Dispose closes form and connection and restores the working directory and culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Npgsql;
using StubServices;

namespace LORDELIX.Tests.ThongTinKSK
{
    /// <summary>
    /// A 003 screen opened as its callers open it (open connection, staff code, signing flag) on the rows of
    /// data/thongtinksk.sql, on a day-first (vi-VN) workstation, with the portal and signing stand-ins and the accounts they know.
    /// </summary>
    sealed class Screen : IDisposable
    {
        /// <summary>
        /// Temp folder shared by every test and by StubServer; it persists between runs.
        /// </summary>
        public static readonly string Data = Path.Combine(Path.GetTempPath(), "lordelix-p003");
        public readonly Form Form;
        /// <summary>
        /// Opened by the field initializer, before the constructor body runs, and handed to the
        /// form.
        /// </summary>
        readonly NpgsqlConnection conn = TestDb.Open();
        /// <summary>
        /// Captured before the constructor changes them, so Dispose can put them back.
        /// </summary>
        readonly string cwd = Environment.CurrentDirectory;
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        /// <param name="route">the signing route (cks.donvi_api_ksk): 0 base64, 1 signing service, 2 VNPT</param>
        public Screen(string route, Func<NpgsqlConnection, Form> open, string password = "mk-79001")
        {
            StubServer.DataDir = Data;
            StubServer.Start();
            // Runs the seed script before the settings below, so the settings written next are the
            // ones in force.
            TestDb.Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "thongtinksk.sql")));
            Setting("matkhau_api_ksk", password);
            Setting("url_api_ksk", StubServer.BaseUrl + "bhxh");
            Setting("cks.url", StubServer.BaseUrl + "cks");
            Setting("vnpt.url", StubServer.BaseUrl + "vnpt");
            Setting("cks.donvi_api_ksk", route);
            // Only the portal folder is wiped, so Held sees this test's sends alone; the other
            // folders are created if missing and otherwise left as they are.
            if (Directory.Exists(Path.Combine(Data, "bhxh"))) Directory.Delete(Path.Combine(Data, "bhxh"), true);
            Directory.CreateDirectory(Path.Combine(Data, "bhxh"));
            Directory.CreateDirectory(Path.Combine(Data, "vnpt"));
            Directory.CreateDirectory(Path.Combine(Data, "run", "CKSFOLDER"));
            // The portal's one known account; a screen given another password is refused.
            File.WriteAllText(Path.Combine(Data, "bhxh", "accounts.json"), "{\"bv79001\": \"mk-79001\"}");
            File.WriteAllText(Path.Combine(Data, "vnpt", "accounts.json"),
                "{\"p3vnpt\": {\"password\": \"vnpt-pw\", \"client_id\": \"cid\", \"client_secret\": \"csec\", \"user_secret\": \"usec\"}}");
            // The credentials file holds each value base64-encoded, matching the account written
            // just above, for staff code P3NV1.
            Func<string, string> b64 = s => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
            File.WriteAllText(Path.Combine(Data, "run", "CKSFOLDER", "P3NV1.xml"), "<root><user_secret>" + b64("usec") + "</user_secret><client_secret>" + b64("csec")
                + "</client_secret><client_id>" + b64("cid") + "</client_id><uid>" + b64("p3vnpt") + "</uid><password>" + b64("vnpt-pw") + "</password></root>");
            // The form runs from run, the folder that holds CKSFOLDER.
            Environment.CurrentDirectory = Path.Combine(Data, "run");
            // Set before the form exists, so it handles dates day-first from the start.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("vi-VN");
            Form = open(conn);
            Form.Show();
            // Pumps pending messages so load-time work finishes before the test acts.
            Application.DoEvents();
        }

        public static void Setting(string tents, string giatri)
        {
            // Delete then insert, so a second call replaces the value instead of adding a second
            // row.
            TestDb.Exec("DELETE FROM current.system WHERE tents = @t; INSERT INTO current.system (tents, giatri) VALUES (@t, @g)",
                new NpgsqlParameter("t", tents), new NpgsqlParameter("g", giatri));
        }

        /// <summary>
        /// Searches nested controls too and takes the first match; an unknown name throws.
        /// </summary>
        public T Get<T>(string name) where T : Control { return (T)Form.Controls.Find(name, true)[0]; }

        /// <summary>Clicks a button of the screen's bar (after ticking every row, if asked); the messages it showed.</summary>
        public string Click(Func<ControlButton.ControlButton, Button> button, bool tickAll = false)
        {
            // The bar is read from the form's public cbButton field by reflection.
            var bar = (ControlButton.ControlButton)Form.GetType().GetField("cbButton").GetValue(Form);
            // Unchecking first makes the check a real change, so the tick-all handler runs even
            // when chkAll was already on.
            if (tickAll) { Get<CheckBox>("chkAll").Checked = false; Get<CheckBox>("chkAll").Checked = true; }
            // Dialogs collects the messages shown while it is alive; All is read before it is
            // disposed.
            using (var dialogs = new PublicCLS.Dialogs())
            {
                button(bar).PerformClick();
                Application.DoEvents();
                return dialogs.All;
            }
        }

        /// <summary>The XML a base64 column holds, and whether its signatures (if any) verify.</summary>
        public static XmlDocument Xml(string sql, out bool signaturesHold)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            // Decodes base64 as UTF-8 and drops a leading byte-order mark, which LoadXml would not
            // accept; whitespace is preserved so signatures are checked over the exact text.
            doc.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String((string)TestDb.Scalar(sql))).TrimStart('\uFEFF'));
            signaturesHold = XmlSigning.SignaturesHold(doc);
            return doc;
        }

        /// <summary>The documents the portal holds in that folder (60, 61, gksk).</summary>
        public static string[] Held(string folder)
        {
            string dir = Path.Combine(Data, "bhxh", folder);
            // A missing folder means nothing was sent there, so an empty array is returned.
            return Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
        }

        public void Dispose()
        {
            // Disposes the form first, while the connection it uses is still open.
            Form.Dispose();
            conn.Dispose();
            Environment.CurrentDirectory = cwd;
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
