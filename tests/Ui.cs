using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace JalvoRia.VBReport.Design.Tests
{
	/// <summary>
	/// Runs test bodies on one UI thread and answers the windows they open (dialogs, message
	/// boxes, file dialogs, the designer itself) from a timer on that thread.
	/// </summary>
	public static class Ui
	{
		private static readonly Form host;
		private static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
		private static Exception answerError;
		private static readonly Dictionary<Form, DateTime> waiting = new Dictionary<Form, DateTime>();
		public static readonly List<string> Messages = new List<string>();

		static Ui()
		{
			ManualResetEvent ready = new ManualResetEvent(false);
			Form form = null;
			Thread thread = new Thread(() =>
			{
				form = new Form();
				IntPtr handle = form.Handle;
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
				timer.Tick += Tick;
				timer.Start();
				ready.Set();
				Application.Run();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			ready.WaitOne();
			host = form;
		}

		public static void Run(Action action)
		{
			Exception error = null;
			IAsyncResult result = host.BeginInvoke((MethodInvoker)(() =>
			{
				Messages.Clear();
				try { action(); }
				catch (Exception e) { error = e is TargetInvocationException ? e.InnerException : e; }
				error = Finish(error);
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != host).ToArray())
					form.Dispose();
			}));
			if (!result.AsyncWaitHandle.WaitOne(120000))
				throw new TimeoutException("the UI thread did not finish: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
			host.EndInvoke(result);
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>
		/// Runs Program.Main on a thread of its own, as the program runs, answering its windows there.
		/// </summary>
		public static void RunProgram(params string[] args)
		{
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
				timer.Tick += Tick;
				timer.Start();
				try { Call(typeof(DesignerForm).Assembly.GetType("JalvoRia.VBReport.Design.Program"), "Main", (object)args); }
				catch (Exception e) { error = e is TargetInvocationException ? e.InnerException : e; }
				timer.Dispose();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			if (!thread.Join(120000))
				throw new TimeoutException("the program did not end");
			error = Finish(error);
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>
		/// Ends a run: the first error of the run or of an answer, or an answer left unused.
		/// </summary>
		private static Exception Finish(Exception error)
		{
			lock (answers)
			{
				error = answerError ?? error;
				answerError = null;
				if (error == null && answers.Count > 0)
					error = new Exception(answers.Count + " expected window(s) never opened");
				answers.Clear();
			}
			return error;
		}

		private static void Add(Func<Form, bool> match, Action<Form> act)
		{
			lock (answers)
				answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
		}

		/// <summary>The next shown form of type T gets act.</summary>
		public static void Answer<T>(Action<T> act) where T : Form
		{
			Add(f => f is T, f => act((T)f));
		}

		/// <summary>The next message box is answered with result; its text goes to Messages.</summary>
		public static void AnswerMessage(DialogResult result)
		{
			Add(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				Messages.Add((string)Field(f, "msgbox_text"));
				f.DialogResult = result;
			});
		}

		/// <summary>The next file dialog gets path typed in and its Open / Save button clicked.</summary>
		public static void AnswerFile(string path)
		{
			Add(f => f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm", f =>
			{
				Control[] controls = All(f).ToArray();
				controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ElementAt(1).Text = path;
				controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
			});
		}

		private static IEnumerable<Control> All(Control control)
		{
			foreach (Control child in control.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child))
					yield return grandChild;
			}
		}

		private static void Tick(object sender, EventArgs e)
		{
			lock (answers)
				Answer();
		}

		/// <summary>Gives the first waiting answer that fits to a window of this thread.</summary>
		private static void Answer()
		{
			Form[] forms = Application.OpenForms.Cast<Form>().Where(f => f != host && f.Visible && !f.InvokeRequired).ToArray();
			bool modal = forms.Any(f => f.Modal);
			foreach (Form form in forms)
			{
				if (modal && !form.Modal || form is DesignerForm && !((DesignerForm)form).IsShow)
					continue;
				int index = answers.FindIndex(a => a.Key(form));
				if (index >= 0)
				{
					Action<Form> act = answers[index].Value;
					answers.RemoveAt(index);
					// Run after the tick, so that a window the answer opens is answered by later ticks.
					form.BeginInvoke((MethodInvoker)(() =>
					{
						try { act(form); }
						catch (Exception error) { answerError = answerError ?? error; form.Close(); }
					}));
					return;
				}
				// A modal window nobody answers would block the test: it is cancelled after 10 s.
				if (form.Modal)
				{
					if (!waiting.ContainsKey(form))
						waiting[form] = DateTime.Now;
					else if (DateTime.Now - waiting[form] > TimeSpan.FromSeconds(10))
					{
						Console.Error.WriteLine("unexpected window cancelled: " + form.GetType().FullName + " " + form.Text);
						waiting.Remove(form);
						form.DialogResult = DialogResult.Cancel;
					}
				}
			}
		}

		public static object Field(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (field != null)
					return field.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		public static T Field<T>(object target, string name)
		{
			return (T)Field(target, name);
		}

		public static object Call(object target, string name, params object[] args)
		{
			Type type = target as Type ?? target.GetType();
			MethodInfo method = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
				.First(m => m.Name == name && m.GetParameters().Length == args.Length);
			return method.Invoke(target is Type ? null : target, args);
		}

		/// <summary>Opens the menu, so that its items update their state as they are painted, and clicks the item.</summary>
		public static void ClickMenu(object target, string menu, string name)
		{
			ToolStripDropDownItem dropDown = Field<ToolStripDropDownItem>(target, menu);
			dropDown.ShowDropDown();
			for (int i = 0; i < 5; i++)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Click(target, name);
			dropDown.HideDropDown();
		}

		public static void Click(object target, string name)
		{
			Field<ToolStripItem>(target, name).PerformClick();
		}

		public static string TempFile(string name)
		{
			string dir = Path.Combine(Path.GetTempPath(), "celldesigner-tests");
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, Guid.NewGuid().ToString("N").Substring(0, 8) + "-" + name);
			return path;
		}
	}
}
