// Stand-in for Microsoft.WindowsCE.Forms of the .NET Compact Framework: only the members the
// program calls. InputPanel (the soft input panel) has no panel to show on this host; MessageWindow
// is a hidden WinForms native window whose messages reach WndProc; the platform is a Pocket PC.
using System;
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
	public struct Message
	{
		public IntPtr HWnd;
		public int Msg;
		public IntPtr WParam;
		public IntPtr LParam;
		public IntPtr Result;
	}

	public class MessageWindow : IDisposable
	{
		private class HiddenWindow : System.Windows.Forms.Control
		{
			private readonly MessageWindow owner;

			public HiddenWindow(MessageWindow owner)
			{
				this.owner = owner;
				Visible = false;
				CreateHandle();
			}

			protected override void WndProc(ref System.Windows.Forms.Message m)
			{
				Message msg = new Message();
				msg.HWnd = m.HWnd;
				msg.Msg = m.Msg;
				msg.WParam = m.WParam;
				msg.LParam = m.LParam;
				owner.WndProc(ref msg);
				m.Result = msg.Result;
				base.WndProc(ref m);
			}
		}

		private HiddenWindow window;

		public MessageWindow()
		{
			window = new HiddenWindow(this);
		}

		public IntPtr Hwnd
		{
			get { return window == null ? IntPtr.Zero : window.Handle; }
		}

		protected virtual void WndProc(ref Message m)
		{
		}

		public void Dispose()
		{
			if (window != null)
			{
				window.Dispose();
				window = null;
			}
		}
	}

	public class InputPanel : Component
	{
		private bool enabled;

		public event EventHandler EnabledChanged;

		public InputPanel()
		{
		}

		public InputPanel(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled == value)
					return;
				enabled = value;
				if (EnabledChanged != null)
					EnabledChanged(this, EventArgs.Empty);
			}
		}
	}

	public enum WinCEPlatform
	{
		Pocket_PC = 1,
		HPC = 2,
		Smartphone = 3
	}

	public static class SystemSettings
	{
		public static WinCEPlatform Platform
		{
			get { return WinCEPlatform.Pocket_PC; }
		}
	}
}
