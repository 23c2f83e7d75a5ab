using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization=true)]

namespace Tests
{
	static class Ui
	{
		const BindingFlags All=BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public;

		public static object Call(object o,string name,params object[] args)
		{
			return o.GetType().GetMethod(name,All).Invoke(o,args);
		}
		public static T Get<T>(object o,string name)
		{
			return (T)o.GetType().GetField(name,All).GetValue(o);
		}
		public static void Click(object o,string handler)
		{
			Call(o,handler,null,EventArgs.Empty);
		}
		public static string NewFolder()
		{
			string dir=Path.Combine(Path.GetTempPath(),"senddata-"+Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}

	/// <summary>Runs the stand-in mail server (stubs/MailServer) on its ports with one account.</summary>
	sealed class MailServer : IDisposable
	{
		public const string User="unit",Password="secret",Address="unit@example.org",Host="localhost";
		public readonly string Folder=Ui.NewFolder();
		readonly Process process;

		public MailServer()
		{
			process=Process.Start(new ProcessStartInfo("python3","mailserver.py --dir "+Folder+" --account "+User+":"+Password+":"+Address)
				{UseShellExecute=false,WorkingDirectory=AppDomain.CurrentDomain.BaseDirectory});
			for(int i=0;i<100;i++)
			{
				try
				{
					new TcpClient(Host,110).Close();
					new TcpClient(Host,25).Close();
					return;
				}
				catch(SocketException)
				{
					Thread.Sleep(100);
				}
			}
			throw new Exception("mail server did not start");
		}
		// the messages in the account's mailbox, once the server has had time to reach that count
		public int Count(int expected)
		{
			int n=0;
			for(int i=0;i<50;i++)
			{
				n=Directory.Exists(Folder+"/"+Address)?Directory.GetFiles(Folder+"/"+Address).Length:0;
				if(n==expected)
					break;
				Thread.Sleep(50);
			}
			return n;
		}
		public void Dispose()
		{
			process.Kill();
			process.WaitForExit();
		}
	}
}
