// Stand-in for the QuasaRex USB identity key and its ActiveX control (not the real device).
// The folder named by the environment variable QUASAREX_KEY stands for the inserted key; its
// UserKey.ini holds the key's values (section = file, key = field). No key ships with it.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxQuasaRex
{
	public class AxUserKey : System.Windows.Forms.Control, ISupportInitialize
	{
		private Timer timer=new Timer();
		private bool inserted;

		public AxUserKey()
		{
			timer.Interval=500;
			timer.Tick+=new EventHandler(timer_Tick);
		}

		public event EventHandler OnDriveLeave;

		public AxHost.State OcxState
		{
			get{return null;}
			set{}
		}

		public ContainerControl ContainingControl
		{
			get{return null;}
			set{}
		}

		private static string KeyFile
		{
			get{return Path.Combine(Environment.GetEnvironmentVariable("QUASAREX_KEY")??"","UserKey.ini");}
		}

		// 1: the key is there; 0: no key
		public virtual int CheckUser()
		{
			inserted=File.Exists(KeyFile);
			timer.Enabled=inserted;
			return inserted?1:0;
		}

		public virtual string ReadValue(string vFileName, string vFieldname)
		{
			string section="";
			foreach(string line in File.ReadAllLines(KeyFile))
			{
				string t=line.Trim();
				if(t.StartsWith("[") && t.EndsWith("]"))
					section=t.Substring(1,t.Length-2);
				else if(section==vFileName && t.StartsWith(vFieldname+"="))
					return t.Substring(vFieldname.Length+1);
			}
			return "";
		}

		public virtual int LockPassword()
		{
			return File.Exists(KeyFile)?1:0;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			if(inserted && !File.Exists(KeyFile))
			{
				inserted=false;
				timer.Enabled=false;
				if(OnDriveLeave!=null)
					OnDriveLeave(this,EventArgs.Empty);
			}
		}
	}
}
