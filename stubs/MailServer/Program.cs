// Stand-in for the support mail server smtp.easyname.com:587, which can't be had here.
// A small SMTP server: STARTTLS with a self-signed certificate made at start, AUTH PLAIN and LOGIN for
// the account the app uses, each message saved whole as an .eml file.
// Start: dotnet MailServer.dll [--port 587] [--data DIR]  (DIR: where the messages go)
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

string Arg(string name, string fallback) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault() ?? fallback;
var data = Directory.CreateDirectory(Arg("--data", Path.Combine(Path.GetTempPath(), "zennonor-mail"))).FullName;
const string User = "SMTP_USER_PLACEHOLDER", Password = "SMTP_PASSWORD_PLACEHOLDER";

using var rsa = RSA.Create(2048);
var request = new CertificateRequest("CN=smtp.easyname.com", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
using var selfSigned = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
var certificate = X509CertificateLoader.LoadPkcs12(selfSigned.Export(X509ContentType.Pfx), null);

var listener = new TcpListener(IPAddress.Loopback, int.Parse(Arg("--port", "587")));
listener.Start();
Console.WriteLine("mail stand-in, messages in " + data);
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => Session(client));
}

void Session(TcpClient client)
{
    using var _ = client;
    Stream stream = client.GetStream();
    bool tls = false, authenticated = false;
    void Say(string line) { var b = Encoding.ASCII.GetBytes(line + "\r\n"); stream.Write(b); stream.Flush(); }
    string Read()
    {
        var line = new List<byte>();
        for (int b; (b = stream.ReadByte()) >= 0;)
        {
            if (b == '\n') return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
            line.Add((byte)b);
        }
        return null;
    }
    string Decode(string b64) => Encoding.UTF8.GetString(Convert.FromBase64String(b64));

    Say("220 smtp.easyname.com ESMTP stand-in");
    for (string line; (line = Read()) != null;)
    {
        var verb = line.Split(' ')[0].ToUpperInvariant();
        var rest = line.Length > verb.Length ? line[(verb.Length + 1)..] : "";
        switch (verb)
        {
            case "EHLO":
                Say("250-smtp.easyname.com");
                Say(tls ? "250 AUTH PLAIN LOGIN" : "250 STARTTLS");
                break;
            case "HELO": Say("250 smtp.easyname.com"); break;
            case "STARTTLS":
                Say("220 ready for TLS");
                var ssl = new SslStream(stream);
                ssl.AuthenticateAsServer(certificate);
                stream = ssl;
                tls = true;
                break;
            case "AUTH":
                var parts = rest.Split(' ');
                string user, pass;
                if (!tls) { Say("538 encryption required"); break; }
                if (parts[0].Equals("PLAIN", StringComparison.OrdinalIgnoreCase))
                {
                    if (parts.Length < 2) Say("334 ");
                    var plain = Decode(parts.Length > 1 ? parts[1] : Read()).Split('\0');
                    (user, pass) = (plain[1], plain[2]);
                }
                else if (parts[0].Equals("LOGIN", StringComparison.OrdinalIgnoreCase))
                {
                    if (parts.Length < 2) Say("334 VXNlcm5hbWU6");
                    user = Decode(parts.Length > 1 ? parts[1] : Read());
                    Say("334 UGFzc3dvcmQ6");
                    pass = Decode(Read());
                }
                else { Say("504 unknown mechanism"); break; }
                authenticated = user == User && pass == Password;
                Say(authenticated ? "235 authenticated" : "535 authentication failed");
                break;
            // A standard SMTP server answers 503 when RCPT comes before MAIL or DATA before RCPT.
            // This one takes the commands in any order once authenticated, and it ignores sender
            // and recipients.
            case "MAIL": Say(authenticated ? "250 OK" : "530 authentication required"); break;
            case "RCPT": Say(authenticated ? "250 OK" : "530 authentication required"); break;
            case "DATA":
                if (!authenticated) { Say("530 authentication required"); break; }
                Say("354 end with <CRLF>.<CRLF>");
                var message = new StringBuilder();
                for (string l; (l = Read()) != null && l != ".";) message.Append(l.StartsWith("..") ? l[1..] : l).Append("\r\n");
                var file = Path.Combine(data, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".eml");
                File.WriteAllText(file, message.ToString());
                Say("250 OK saved " + Path.GetFileName(file));
                break;
            case "RSET": case "NOOP": Say("250 OK"); break;
            case "QUIT": Say("221 bye"); return;
            default: Say("502 command not implemented"); break;
        }
    }
}
