// A small working replacement for the cross-promotion server: serves a folder on 127.0.0.1 as the
// proxy of all HTTP.
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class PromoServer
{
	public static void Start(string folder)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				using (NetworkStream stream = listener.AcceptTcpClient().GetStream())
				{
					StreamReader reader = new StreamReader(stream);
					// A proxied request line holds the whole URL.
					string file = Path.Combine(folder, Path.GetFileName(reader.ReadLine().Split(' ')[1]));
					while (!string.IsNullOrEmpty(reader.ReadLine())) {}
					byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : null;
					stream.Write(Encoding.ASCII.GetBytes(body == null ? "HTTP/1.0 404 Not Found\r\n\r\n" : "HTTP/1.0 200 OK\r\n\r\n"));
					stream.Write(body);
				}
			}
		}) { IsBackground = true }.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
	}
}
