/*
 * Builds the key's event provider by reflection over a connection-point container and checks two
 * things: removing a handler that was never added returns without error, and the provider can then
 * be disposed.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

#pragma warning disable 618	// the UCOM interfaces are what the key's interop takes

namespace Tests
{
	/// <summary>The key's event provider (003) over an object that has no connection point.</summary>
	public class KeyInteropTests
	{
		/// <summary>
		/// Both members throw NotSupportedException, so any connection-point lookup the provider
		/// made would come out of the remove or Dispose call.
		/// </summary>
		class NoConnectionPoints : UCOMIConnectionPointContainer
		{
			public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum)
			{
				throw new NotSupportedException();
			}
			public void FindConnectionPoint(ref Guid riid,out UCOMIConnectionPoint ppCP)
			{
				throw new NotSupportedException();
			}
		}

		[Fact]
		public void RemovingAHandlerThatWasNeverAddedDoesNothing()
		{
			Type provider=typeof(QuasaRex.__UserKey_OnDriveLeaveEventHandler).Assembly.GetType("QuasaRex.__UserKey_EventProvider");
			object events=Activator.CreateInstance(provider,new object[]{new NoConnectionPoints()});
			Ui.Call(events,"remove_OnDriveLeave",new QuasaRex.__UserKey_OnDriveLeaveEventHandler(delegate{}));
			((IDisposable)events).Dispose();
		}
	}
}
