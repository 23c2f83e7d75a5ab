using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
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

	/// <summary>
	/// Answers the modal windows a test opens: records and closes each message box with Answer,
	/// and hands any other new window to OnForm once.
	/// </summary>
	public sealed class Dialogs : IDisposable
	{
		public readonly List<string> Messages=new List<string>();
		public DialogResult Answer=DialogResult.OK;
		public Action<Form> OnForm;
		readonly HashSet<Form> seen=new HashSet<Form>();
		readonly System.Windows.Forms.Timer timer=new System.Windows.Forms.Timer();

		public Dialogs()
		{
			foreach(Form f in Application.OpenForms)
				seen.Add(f);
			timer.Interval=50;
			timer.Tick+=delegate
			{
				foreach(Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					if(f.GetType().Name=="MessageBoxForm")
					{
						if(seen.Add(f))
							Messages.Add(Ui.Get<string>(f,"msgbox_text"));
						f.DialogResult=Answer;
					}
					else if(f.Modal && seen.Add(f) && OnForm!=null)
						f.BeginInvoke(OnForm,f);	// out of the tick, so that the timer goes on
				}
			};
			timer.Start();
		}
		// lets the program's timers and windows run for a while, or until the condition holds
		public void Wait(Func<bool> done,int ms)
		{
			for(int i=0;i<ms/20 && !done();i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}
		public void Dispose()
		{
			timer.Dispose();
			foreach(Form f in Application.OpenForms.Cast<Form>().ToArray())
				f.Dispose();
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
