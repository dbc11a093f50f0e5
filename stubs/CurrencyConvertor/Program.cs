// Stand-in for the CurrencyConvertor web service: answers the SOAP 1.1 ConversionRate call
// on a loopback address with rate[To] / rate[From], from the euro rates in rates.txt beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace CurrencyConvertor
{
	public class Program
	{
		const string ServiceNamespace = "http://www.webserviceX.NET/";

		static void Main(string[] args)
		{
			string port = args.Length > 0 ? args[0] : "8091";
			Dictionary<string, double> rates = ReadRates(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rates.txt"));
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("CurrencyConvertor stand-in listening on http://127.0.0.1:" + port + "/");
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				try
				{
					Answer(context, rates);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
				context.Response.Close();
			}
		}

		// Lines of "CODE rate", the units of that currency per euro; # starts a comment.
		static Dictionary<string, double> ReadRates(string path)
		{
			Dictionary<string, double> rates = new Dictionary<string, double>();
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 2 && !line.StartsWith("#"))
					rates[parts[0]] = double.Parse(parts[1], CultureInfo.InvariantCulture);
			}
			return rates;
		}

		static void Answer(HttpListenerContext context, Dictionary<string, double> rates)
		{
			XmlDocument request = new XmlDocument();
			request.XmlResolver = null;
			using (StreamReader reader = new StreamReader(context.Request.InputStream))
				request.LoadXml(reader.ReadToEnd());
			string from = Value(request, "FromCurrency");
			string to = Value(request, "ToCurrency");

			string body;
			if (from != null && to != null && rates.ContainsKey(from) && rates.ContainsKey(to))
				body = "<ConversionRateResponse xmlns=\"" + ServiceNamespace + "\"><ConversionRateResult>"
					+ XmlConvert.ToString(rates[to] / rates[from])
					+ "</ConversionRateResult></ConversionRateResponse>";
			else
			{
				context.Response.StatusCode = 500;
				body = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>No rate for "
					+ System.Security.SecurityElement.Escape(from + " or " + to) + "</faultstring></soap:Fault>";
			}
			byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
				+ "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
				+ body + "</soap:Body></soap:Envelope>");
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}

		static string Value(XmlDocument request, string name)
		{
			XmlNodeList nodes = request.GetElementsByTagName(name, ServiceNamespace);
			return nodes.Count > 0 ? nodes[0].InnerText.Trim() : null;
		}
	}
}
