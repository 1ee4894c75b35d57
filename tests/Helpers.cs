using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorteBex;

namespace Tests
{
    /// <summary>
    /// What the test classes do alike: the program's data files put aside and back, NorteBex started
    /// and closed, rows written to its database, a form's fields read, the BMService stand-in started.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>Puts the data files in the program folder aside (as name.testsave) for the test.</summary>
        public static void PutAside(string dir, string[] files)
        {
            foreach (string fn in files)
            {
                if (File.Exists(dir + fn + ".testsave"))
                    File.Delete(dir + fn + ".testsave");
                if (File.Exists(dir + fn))
                    File.Move(dir + fn, dir + fn + ".testsave");
            }
        }

        /// <summary>Deletes the data files the test left and puts back those that were there.</summary>
        public static void PutBack(string dir, string[] files)
        {
            foreach (string fn in files)
            {
                if (File.Exists(dir + fn))
                    File.Delete(dir + fn);
                if (File.Exists(dir + fn + ".testsave"))
                    File.Move(dir + fn + ".testsave", dir + fn);
            }
        }

        /// <summary>NorteBex's main window, as Main starts it.</summary>
        public static frmMain Start()
        {
            frmMain frm = new frmMain();
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        public static void Stop(frmMain frm)
        {
            if (!frm.IsDisposed)
            {
                frm.CloseNorteBex = true;
                frm.Close();
                frm.Dispose();
            }
            Application.DoEvents();
        }

        /// <summary>A statement on NorteBex's database, its values given as parameters.</summary>
        public static void Execute(string sql, params object[] values)
        {
            using (SqlCeCommand cmd = new SqlCeCommand())
            {
                cmd.Connection = frmMain.DBConnection;
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.Add(new SqlCeParameter("@p" + i, values[i]));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A field of a form (its controls), also one its base class declares.</summary>
        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>The BMService stand-in from the program folder on 127.0.0.1:port with that data folder, once it answers.</summary>
        public static Process StartServer(string dir, int port, string data)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "BMService.exe 127.0.0.1 " + port + " \"" + data + "\"");
            psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            Process server = Process.Start(psi);
            server.OutputDataReceived += delegate { };
            server.BeginOutputReadLine();
            for (int i = 0; i < 200; i++)
            {
                try
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", port))
                        return server;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("BMService başlamadı");
        }
    }
}
