// SQL Server stand-in (stubs/): SQL Server can't be had here. A small TDS listener on loopback that
// Mono's System.Data.SqlClient connects to; it hands each call on to PostgreSQL with the login's user,
// password and database, and turns `[db..]name args` into `SELECT * FROM db.name(args)`.
// Setting: QX_TDS_PORT (default 14333); QX_PG_HOST / QX_PG_PORT for PostgreSQL (default 127.0.0.1:5432).
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

static class Program
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    static void Main()
    {
        int puerto = int.Parse(Environment.GetEnvironmentVariable("QX_TDS_PORT") ?? "14333");
        var escucha = new TcpListener(IPAddress.Loopback, puerto);
        escucha.Start();
        Console.WriteLine("TDS stand-in on 127.0.0.1:" + puerto);
        while (true)
        {
            var cliente = escucha.AcceptTcpClient();
            new Thread(() => Atiende(cliente)) { IsBackground = true }.Start();
        }
    }

    static void Atiende(TcpClient cliente)
    {
        var sesion = new Sesion(cliente.GetStream());
        try { sesion.Corre(); }
        catch (Exception ex) when (ex is IOException || ex is EndOfStreamException) { }
        catch (Exception ex) { Console.WriteLine(ex); }
        finally { sesion.Cierra(); cliente.Close(); }
    }

    class Sesion
    {
        readonly Stream red;
        NpgsqlConnection pg;
        int paquete = 4096;

        public Sesion(Stream red) { this.red = red; }

        public void Cierra() { pg?.Dispose(); }

        public void Corre()
        {
            while (true)
            {
                var (tipo, datos) = LeeMensaje();
                switch (tipo)
                {
                    // Prelogin always gets a fixed reply that marks encryption as not supported,
                    // whatever the client asked. SQL Server negotiates encryption instead, so a
                    // client that requires it cannot connect here.
                    case 0x12: Envia(PreLogin()); break;
                    case 0x10: Envia(Login(datos)); break;
                    case 0x01:
                        int inicio = SaltaEncabezados(datos);
                        // A batch is not run as T-SQL. Its text is read as a call `[db..]name
                        // args` and rewritten into a PostgreSQL function select, and text that
                        // doesn't start with a name gets an error. SQL Server would run the batch
                        // itself.
                        Envia(Ejecuta(Traduce(Encoding.Unicode.GetString(datos, inicio, datos.Length - inicio))));
                        break;
                    case 0x03: Envia(Ejecuta(Rpc(datos))); break;
                    case 0x06: var w = new MemoryStream(); Done(w, 0x20, 0); Envia(w.ToArray()); break;
                    default: Envia(Error("TDS message type " + tipo + " is not supported")); break;
                }
            }
        }

        (byte, byte[]) LeeMensaje()
        {
            var todo = new MemoryStream();
            byte tipo;
            while (true)
            {
                var h = Lee(8);
                tipo = h[0];
                int largo = (h[2] << 8) | h[3];
                todo.Write(Lee(largo - 8));
                if ((h[1] & 0x01) != 0) break;
            }
            return (tipo, todo.ToArray());
        }

        byte[] Lee(int n)
        {
            var b = new byte[n];
            red.ReadExactly(b, 0, n);
            return b;
        }

        void Envia(byte[] cuerpo)
        {
            int max = paquete - 8, pos = 0, id = 1;
            do
            {
                int n = Math.Min(max, cuerpo.Length - pos);
                bool ultimo = pos + n >= cuerpo.Length;
                var h = new byte[] { 0x04, (byte)(ultimo ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id++, 0 };
                red.Write(h);
                red.Write(cuerpo, pos, n);
                pos += n;
            } while (pos < cuerpo.Length);
            red.Flush();
        }

        static byte[] PreLogin()
        {
            // opciones: VERSION, ENCRYPTION = no soportado, INSTOPT, THREADID, MARS
            var datos = new byte[][] { new byte[] { 0x0B, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            var w = new MemoryStream();
            int pos = datos.Length * 5 + 1;
            for (int i = 0; i < datos.Length; i++)
            {
                w.WriteByte((byte)i);
                w.WriteByte((byte)(pos >> 8)); w.WriteByte((byte)pos);
                w.WriteByte(0); w.WriteByte((byte)datos[i].Length);
                pos += datos[i].Length;
            }
            w.WriteByte(0xFF);
            foreach (var d in datos) w.Write(d);
            return w.ToArray();
        }

        byte[] Login(byte[] d)
        {
            string Campo(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
            paquete = Math.Max(512, BitConverter.ToInt32(d, 8));
            string usuario = Campo(40), basedatos = Campo(68);
            int ip = BitConverter.ToUInt16(d, 44), np = BitConverter.ToUInt16(d, 46) * 2;
            var clave = new byte[np];
            for (int i = 0; i < np; i++)
            {
                int b = d[ip + i] ^ 0xA5;
                clave[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }
            var cadena = new NpgsqlConnectionStringBuilder
            {
                Host = Environment.GetEnvironmentVariable("QX_PG_HOST") ?? "127.0.0.1",
                Port = int.Parse(Environment.GetEnvironmentVariable("QX_PG_PORT") ?? "5432"),
                Username = usuario, Password = Encoding.Unicode.GetString(clave),
                Database = basedatos, SearchPath = basedatos, Pooling = true
            };
            try
            {
                pg = new NpgsqlConnection(cadena.ConnectionString);
                pg.Open();
            }
            catch (Exception ex)
            {
                return Error("Login failed: " + ex.Message, 18456);
            }
            var w = new MemoryStream();
            Cambio(w, 1, Texto1(basedatos), Texto1(""));
            Cambio(w, 7, Bytes1(Collation), Bytes1(new byte[0]));
            Cambio(w, 4, Texto1(paquete.ToString()), Texto1(paquete.ToString()));
            var ack = new MemoryStream();
            ack.WriteByte(1);
            ack.Write(new byte[] { 0x74, 0, 0, 4 });
            ack.Write(Texto1("quarimex stand-in"));
            ack.Write(new byte[] { 1, 0, 0, 0 });
            w.WriteByte(0xAD); U16(w, (int)ack.Length); w.Write(ack.ToArray());
            Done(w, 0, 0);
            return w.ToArray();
        }

        static int SaltaEncabezados(byte[] d) => BitConverter.ToInt32(d, 0);

        // sp_executesql: la sentencia, sus declaraciones y luego @p0, @p1, ... como literales
        string Rpc(byte[] d)
        {
            int p = SaltaEncabezados(d);
            // Only sp_executesql (procedure id 10) with nvarchar or nchar parameters is handled.
            // The parameters are pasted into the text as quoted literals instead of being bound,
            // and any other RPC gets an error.
            if (BitConverter.ToUInt16(d, p) != 0xFFFF || BitConverter.ToUInt16(d, p + 2) != 10) return null;
            p += 6;
            var valores = new List<string>();
            while (p < d.Length)
            {
                p += 1 + d[p] * 2 + 1;
                byte tipo = d[p++];
                if (tipo != 0xE7 && tipo != 0xEF) return null;
                p += 2 + Collation.Length;
                int n = BitConverter.ToUInt16(d, p); p += 2;
                valores.Add(n == 0xFFFF ? null : Encoding.Unicode.GetString(d, p, n));
                if (n != 0xFFFF) p += n;
            }
            string sql = valores[0];
            var nombres = new Regex(@"@p(\d+)\b");
            return Traduce(nombres.Replace(sql, m =>
            {
                string v = valores[int.Parse(m.Groups[1].Value) + 2];
                return v == null ? "NULL" : "'" + v.Replace("'", "''") + "'";
            }));
        }

        static readonly Regex Llamada = new Regex(@"^\s*(?:([A-Za-z_][\w$]*)\.\.)?([A-Za-z_][\w$]*)(?:\s+(.*?))?\s*;?\s*$", RegexOptions.Singleline);

        static string Traduce(string sql)
        {
            var m = sql == null ? Match.Empty : Llamada.Match(sql);
            if (!m.Success) return null;
            string nombre = "\"" + m.Groups[2].Value.ToLowerInvariant() + "\"";
            if (m.Groups[1].Success) nombre = "\"" + m.Groups[1].Value.ToLowerInvariant() + "\"." + nombre;
            return "SELECT * FROM " + nombre + "(" + m.Groups[3].Value + ")";
        }

        byte[] Ejecuta(string sql)
        {
            if (sql == null) return Error("Only stored procedure calls are supported");
            var w = new MemoryStream();
            try
            {
                using var cmd = new NpgsqlCommand(sql, pg);
                using var r = cmd.ExecuteReader();
                // Every column is described as nvarchar of 8000 bytes, and each value is sent as
                // its invariant-culture text. SQL Server sends each column's own type, so a client
                // here always reads strings.
                w.WriteByte(0x81); U16(w, r.FieldCount);
                for (int i = 0; i < r.FieldCount; i++)
                {
                    w.Write(new byte[] { 0, 0, 0, 0, 0x09, 0 });
                    w.WriteByte(0xE7); U16(w, 8000); w.Write(Collation);
                    w.Write(Texto1(r.GetName(i)));
                }
                long filas = 0;
                while (r.Read())
                {
                    filas++;
                    w.WriteByte(0xD1);
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        if (r.IsDBNull(i)) { U16(w, 0xFFFF); continue; }
                        var b = Encoding.Unicode.GetBytes(Convert.ToString(r.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
                        U16(w, b.Length); w.Write(b);
                    }
                }
                Done(w, 0x10, filas);
                return w.ToArray();
            }
            catch (Exception ex) when (ex is PostgresException || ex is NpgsqlException || ex is InvalidCastException)
            {
                return Error(ex.Message);
            }
        }

        /// <summary>
        /// Every error except a failed login carries number 50000 and severity 16, whatever
        /// PostgreSQL reported.
        /// </summary>
        static byte[] Error(string mensaje, int numero = 50000)
        {
            var e = new MemoryStream();
            e.Write(BitConverter.GetBytes(numero));
            e.WriteByte(1); e.WriteByte(16);
            U16(e, mensaje.Length); e.Write(Encoding.Unicode.GetBytes(mensaje));
            e.Write(Texto1("quarimex")); e.Write(Texto1(""));
            e.Write(BitConverter.GetBytes(1));
            var w = new MemoryStream();
            w.WriteByte(0xAA); U16(w, (int)e.Length); w.Write(e.ToArray());
            Done(w, 0x02, 0);
            return w.ToArray();
        }

        static void Cambio(MemoryStream w, byte tipo, byte[] nuevo, byte[] viejo)
        {
            w.WriteByte(0xE3); U16(w, 1 + nuevo.Length + viejo.Length);
            w.WriteByte(tipo); w.Write(nuevo); w.Write(viejo);
        }

        static void Done(MemoryStream w, int estado, long filas)
        {
            w.WriteByte(0xFD); U16(w, estado); U16(w, 0xC1); w.Write(BitConverter.GetBytes(filas));
        }

        static byte[] Texto1(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
        static byte[] Bytes1(byte[] b) => new[] { (byte)b.Length }.Concat(b).ToArray();
        static void U16(Stream w, int v) { w.WriteByte((byte)v); w.WriteByte((byte)(v >> 8)); }
    }
}
