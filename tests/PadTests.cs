/*
 * Drives the pad end to end. Each test builds FKeysForm on a freshly emptied registry tree and
 * right-clicks its buttons or the form itself through the real context-menu message. Modal dialogs
 * are worked from a timer while they block. Store writes layouts through RegInfo with values that
 * differ per index, so assertions on the stored arrays show whether all six moved together.
 * Parallel runs are turned off because every test shares one registry key and the process's open
 * forms.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FKeys.Tests
{
	/// <summary>
	/// Each test starts the pad as Program does, on a registry with no FKeys keys, and drives it
	/// through its own menu, dialogs and buttons.
	/// </summary>
	public class PadTests : IDisposable
	{
		/// <summary>
		/// Layouts are subkeys of this path, and Layout and Version are values directly on it.
		/// </summary>
		const string Root = @"HKEY_CURRENT_USER\SOFTWARE\ZALMETRO\FKeys\";

		public PadTests()
		{
			// xUnit builds a new instance per test, so each test starts with no keys; false stops
			// a missing tree from throwing.
			Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\ZALMETRO", false);
		}

		public void Dispose()
		{
			// ToArray takes a snapshot first, because disposing a form removes it from OpenForms
			// during the loop; dialogs a failed test left open are closed too.
			foreach(Form f in Application.OpenForms.Cast<Form>().ToArray()){f.Dispose();}
		}

		static FKeysForm Start()
		{
			FKeysForm pad = new FKeysForm();
			pad.Show();
			// Lets the handle creation and first layout finish before the test inspects the form.
			Pump();
			return pad;
		}

		static void Pump()
		{
			// Ten rounds of DoEvents with 20 ms sleeps, about 200 ms, so queued timer ticks,
			// SendKeys input and redraws get processed.
			for(int i = 0; i < 10; i++){Application.DoEvents(); Thread.Sleep(20);}
		}

		static Button[] Buttons(Form pad)
		{
			// DrawButtons adds the buttons in index order and nothing else, so position i here is
			// the button whose Tag is i.
			return pad.Controls.OfType<Button>().ToArray();
		}

		static string[] Names(Form pad)
		{
			return Buttons(pad).Select(b => b.Text).ToArray();
		}

		static string[] Stored(string layout, string value)
		{
			// Reads a multi-string value as string[], or null when the value is absent.
			return (string[])Registry.GetValue(Root + layout, value, null);
		}

		static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches nested controls by designer Name; index 0 throws when a control is renamed,
			// which fails the test plainly.
			return (T)parent.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Stores a layout of the given buttons, each with its own action, colour and font
		/// </summary>
		static void Store(string layout, int columns, params string[] names)
		{
			RegInfo info = new RegInfo(names.Length);
			info.Layout = layout;
			info.Columns = columns;
			info.ButtonWidth = 70;
			info.ButtonHeight = 40;
			for(int i = 0; i < names.Length; i++)
			{
				info.Names[i] = names[i];
				info.Actions[i] = names[i].ToLower();
				// Gives each button its own colour and size: button 1 gets FF102031 and size 9,
				// button 2 gets FF102032 and size 10.
				info.Colors[i] = "FF1020" + (30 + i);
				info.FontNames[i] = "DejaVu Sans";
				info.FontSizes[i] = (8 + i).ToString();
				info.FontStyles[i] = "Bold";
			}
			info.WriteRegistry();
			// AnOlderRegistryOpensItsLastContestAndRecordsTheVersion deletes this value to reach
			// the path for a registry without it.
			Registry.SetValue(Root, "Version", "1.0.0.0");
		}

		/// <summary>
		/// Runs act on the dialog of type T once a modal ShowDialog has shown it
		/// </summary>
		static void When<T>(Action<T> act) where T : Form
		{
			// A WinForms timer ticks through the message loop that ShowDialog runs, so act fires
			// while the dialog is open; When must therefore be called before the step that opens
			// the dialog.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// The Visible filter skips a form of type T that exists but is not shown yet or is
				// already closing.
				T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if(dlg == null){return;}
				// Disposing on the first match makes act run once; a nested When inside act starts
				// its own timer.
				timer.Dispose();
				act(dlg);
			};
			timer.Start();
		}

		/// <summary>
		/// Right-clicks source (as the system does, with WM_CONTEXTMENU) and clicks the menu item
		/// with this text, in the menu or in its Layouts submenu
		/// </summary>
		static ToolStripItem Click(FKeysForm pad, Control source, string text)
		{
			ContextMenuStrip menu = pad.ContextMenuStrip;
			Point p = source.PointToScreen(new Point(5, 5));
			// Sending WM_CONTEXTMENU through the protected WndProc opens the strip with
			// SourceControl set to source, which Opening and Edit rely on. lParam packs screen y
			// in the high 16 bits and x in the low bits, so (105, 205) becomes 205<<16|105.
			typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(source, new object[] {Message.Create(source.Handle, 0x7B, source.Handle, (IntPtr)(p.Y << 16 | p.X))});
			// Items[4] is the Layouts submenu, so layout names and its two commands are found
			// there; matching ignores case.
			ToolStripItem item = menu.Items.Cast<ToolStripItem>()
				.Concat(((ToolStripMenuItem)menu.Items[4]).DropDownItems.Cast<ToolStripItem>())
				.First(i => string.Equals(i.Text, text, StringComparison.OrdinalIgnoreCase));
			// PerformClick runs the handler at once, including any ShowDialog, which is why the
			// When call has to come first.
			item.PerformClick();
			menu.Close();
			Pump();
			// Returned so a test can read the Enabled state that Opening set.
			return item;
		}

		static void Drag(Reorder dlg, int from, int to)
		{
			MethodInfo[] on = new[] {"OnMouseDown", "OnMouseMove", "OnMouseUp"}
				.Select(m => typeof(Control).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance)).ToArray();
			// Slot centres for 2 columns of 70 x 40 from (20, 20); a negative slot is off the grid.
			Point a = new Point(55 + from%2*70, 40 + from/2*40);
			// Dragging 3 to 1 goes from (125, 80) to (125, 40).
			Point b = to < 0 ? new Point(5, 5) : new Point(55 + to%2*70, 40 + to/2*40);
			on[0].Invoke(dlg, new object[] {new MouseEventArgs(MouseButtons.Left, 1, a.X, a.Y, 0)});
			on[1].Invoke(dlg, new object[] {new MouseEventArgs(MouseButtons.Left, 0, b.X, b.Y, 0)});
			on[2].Invoke(dlg, new object[] {new MouseEventArgs(MouseButtons.Left, 1, b.X, b.Y, 0)});
		}

		[Fact]
		public void StartShowsDefaultsThenStoredLayoutAndFallsBackToDefault()
		{
			FKeysForm pad = Start();
			Assert.Equal(new[] {"F1", "F2", "F3", "F4"}, Names(pad));
			// On an empty registry there are four buttons in 2 columns of 70 by 40, so button 3
			// sits at (3%2*70, 3/2*40) = (70, 40).
			Assert.Equal(new Point(70, 40), Buttons(pad)[3].Location);
			Assert.Equal(new Size(140, 80), pad.ClientSize);
			Assert.Equal("FKeys - Default", pad.Text);
			Assert.True(pad.TopMost);
			pad.Close();

			Store("Contest", 3, "A", "B", "C", "D");
			pad = Start();
			Assert.Equal("FKeys - Contest", pad.Text);
			Assert.Equal(new[] {"A", "B", "C", "D"}, Names(pad));
			Assert.Equal(new Point(0, 40), Buttons(pad)[3].Location);
			// 3 columns of 70 give 210, and (4+3-1)/3 = 2 rows of 40 give 80.
			Assert.Equal(new Size(210, 80), pad.ClientSize);
			Assert.Equal(Color.FromArgb(unchecked((int)0xFF102031)), Buttons(pad)[1].BackColor);
			Assert.Equal(new Font("DejaVu Sans", 9, FontStyle.Bold), Buttons(pad)[1].Font);
			pad.Close();

			// A Layout value naming no subkey falls back to Default.
			Registry.SetValue(Root, "Layout", "Nope");
			pad = Start();
			Assert.Equal("FKeys - Default", pad.Text);
			Assert.Equal(new[] {"F1", "F2", "F3", "F4"}, Names(pad));
		}

		[Fact]
		public void PressingAButtonTypesItsKeysIntoTheActiveWindow()
		{
			Store("Default", 2, "A");
			// SendKeys text: a, b, Enter (a newline in the multiline box), then Shift+c, which
			// gives an upper-case C.
			Registry.SetValue(Root + "Default", "Actions", new[] {"ab{ENTER}+c"});
			FKeysForm pad = Start();
			// The program the user types into, made active after the pad has started.
			Form target = new Form();
			TextBox tb = new TextBox();
			tb.Multiline = true;
			target.Controls.Add(tb);
			target.Show();
			// The target takes the focus after the pad has started, as a user's program would.
			target.Activate();
			Pump();

			Buttons(pad)[0].PerformClick();
			Pump();
			Assert.Equal("ab" + Environment.NewLine + "C", tb.Text);
		}

		[Fact]
		public void AMovedWindowReopensAtTheSamePlace()
		{
			FKeysForm pad = Start();
			// FormClosed writes the location, and the next start reads it back.
			pad.Location = new Point(300, 200);
			Pump();
			pad.Close();

			pad = Start();
			Assert.Equal(new Point(300, 200), pad.Location);
		}

		[Fact]
		public void AnOlderRegistryOpensItsLastContestAndRecordsTheVersion()
		{
			Store("Contest", 2, "A", "B");
			RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ZALMETRO\FKeys", true);
			key.DeleteValue("Version");
			key.DeleteValue("Layout");
			// Without Version or Layout, LastContest is honoured once, then replaced by Version.
			key.SetValue("LastContest", "Contest");

			FKeysForm pad = Start();
			Assert.Equal("FKeys - Contest", pad.Text);
			Assert.Equal(new[] {"A", "B"}, Names(pad));
			Assert.Equal("1.0.0.0", Registry.GetValue(Root, "Version", null));
			Assert.Null(Registry.GetValue(Root, "LastContest", null));
		}

		[Fact]
		public void EditingAButtonThroughTheDialogAndWizardShowsAndIsStored()
		{
			FKeysForm pad = Start();
			When<EditButton>(dlg =>
			{
				Find<TextBox>(dlg, "tbName").Text = "Save";
				// Emptied so that the Wizard starts from no action, and Ctrl+s then ENTER produce
				// exactly ^s{ENTER}.
				Find<TextBox>(dlg, "tbAction").Text = "";
				When<Wizard>(wizard =>
				{
					Find<CheckBox>(wizard, "cbCtrlRegularKey").Checked = true;
					Find<TextBox>(wizard, "tbRegularKey").Text = "s";
					Find<Button>(wizard, "btnRegularKey").PerformClick();
					Find<ListBox>(wizard, "lbSpecialKey").SelectedItem = "ENTER";
					Find<Button>(wizard, "btnSpecialKey").PerformClick();
					Find<Button>(wizard, "btnOK").PerformClick();
				});
				// The colour and font dialogs are not forms in OpenForms, so their results are
				// placed in the private fields directly.
				Find<Button>(dlg, "btnWizard").PerformClick();
				// What the colour and font dialogs leave when the user picks red and bold serif.
				((ColorDialog)typeof(EditButton).GetField("cdColor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).Color = Color.Red;
				((FontDialog)typeof(EditButton).GetField("fdFont", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).Font = new Font("DejaVu Serif", 12, FontStyle.Bold | FontStyle.Italic);
				Find<Button>(dlg, "btnOK").PerformClick();
			});
			Click(pad, Buttons(pad)[1], "Edit Button...");

			When<EditButton>(dlg =>
			{
				Find<TextBox>(dlg, "tbName").Text = "Lost";
				// Cancel must leave the button named Save, which the restart below confirms.
				Find<Button>(dlg, "btnCancel").PerformClick();
			});
			Click(pad, Buttons(pad)[1], "Edit Button...");
			pad.Close();

			pad = Start();
			Button btn = Buttons(pad)[1];
			Assert.Equal(new[] {"F1", "Save", "F3", "F4"}, Names(pad));
			Assert.Equal("^s{ENTER}", Stored("Default", "Actions")[1]);
			Assert.Equal(Color.Red.ToArgb(), btn.BackColor.ToArgb());
			Assert.Equal(new Font("DejaVu Serif", 12, FontStyle.Bold | FontStyle.Italic), btn.Font);
			// A right-click on the form itself has no button as SourceControl, so Edit is
			// disabled.
			Assert.False(Click(pad, pad, "Edit Button...").Enabled);
		}

		[Fact]
		public void AddingAndDeletingButtonsKeepsTheArraysAligned()
		{
			Store("Default", 2, "A", "B", "C");
			FKeysForm pad = Start();
			Click(pad, pad, "Add Button");
			Assert.Equal(new[] {"A", "B", "C", "F4"}, Names(pad));
			Assert.Equal("{F4}", Stored("Default", "Actions")[3]);

			// Deleting index 1 removes B from all six arrays; the surviving colours and sizes show
			// which entries stayed aligned.
			Click(pad, Buttons(pad)[1], "Delete Button");
			Assert.Equal(new[] {"A", "C", "F4"}, Names(pad));
			Assert.Equal(new[] {"A", "C", "F4"}, Stored("Default", "Names"));
			Assert.Equal(new[] {"a", "c", "{F4}"}, Stored("Default", "Actions"));
			Assert.Equal(new[] {"FF102030", "FF102032", "FFF0F0F0"}, Stored("Default", "Colors"));
			Assert.Equal(new[] {"8", "10"}, Stored("Default", "FontSizes").Take(2));
			Assert.Equal(10, Buttons(pad)[1].Font.Size);
		}

		[Fact]
		public void ReorderMovesAllSixArraysOnOKOnly()
		{
			Store("Default", 2, "A", "B", "C", "D");
			FKeysForm pad = Start();
			// Dropping D on slot 1 inserts it there and shifts B and C one slot right, giving A D
			// B C.
			When<Reorder>(dlg => {Drag(dlg, 3, 1); Find<Button>(dlg, "btnOK").PerformClick();});
			Click(pad, pad, "Reorder...");
			Assert.Equal(new[] {"A", "D", "B", "C"}, Names(pad));
			Assert.Equal(new[] {"a", "d", "b", "c"}, Stored("Default", "Actions"));
			Assert.Equal(new[] {"FF102030", "FF102033", "FF102031", "FF102032"}, Stored("Default", "Colors"));
			Assert.Equal(new[] {"8", "11", "9", "10"}, Stored("Default", "FontSizes"));

			When<Reorder>(dlg => {Drag(dlg, 1, 3); Find<Button>(dlg, "btnOK").PerformClick();});
			Click(pad, pad, "Reorder...");
			Assert.Equal(new[] {"A", "B", "C", "D"}, Names(pad));

			// Cancel discards the drag, and a drop off the grid (slot -1) leaves the order as it
			// was.
			When<Reorder>(dlg => {Drag(dlg, 3, 1); Find<Button>(dlg, "btnCancel").PerformClick();});
			Click(pad, pad, "Reorder...");
			When<Reorder>(dlg => {Drag(dlg, 3, -1); Find<Button>(dlg, "btnOK").PerformClick();});
			Click(pad, pad, "Reorder...");
			Assert.Equal(new[] {"A", "B", "C", "D"}, Names(pad));
			Assert.Equal(new[] {"A", "B", "C", "D"}, Stored("Default", "Names"));
		}

		[Fact]
		public void LayoutsAreMadeSwitchedKeptAcrossStartsAndDeleted()
		{
			FKeysForm pad = Start();
			// An empty name makes New Layout return early, so only the Default subkey exists.
			When<LayoutName>(dlg => Find<Button>(dlg, "btnOK").PerformClick());
			Click(pad, pad, "New Layout...");
			Assert.Equal(1, Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ZALMETRO\FKeys").SubKeyCount);
			Assert.False(Click(pad, pad, "Delete Layout").Enabled);

			When<LayoutName>(dlg => {Find<TextBox>(dlg, "tbLayout").Text = "Work"; Find<Button>(dlg, "btnOK").PerformClick();});
			Click(pad, pad, "New Layout...");
			Assert.Equal("FKeys - Work", pad.Text);
			Click(pad, Buttons(pad)[0], "Delete Button");
			// The delete changed Work only; Default still has its four buttons.
			Click(pad, pad, "Default");
			Assert.Equal(4, Buttons(pad).Length);
			Click(pad, pad, "Work");
			Assert.Equal(new[] {"F2", "F3", "F4"}, Names(pad));
			When<LayoutName>(dlg => {Find<TextBox>(dlg, "tbLayout").Text = "Play"; Find<Button>(dlg, "btnOK").PerformClick();});
			Click(pad, pad, "New Layout...");
			Click(pad, pad, "Work");
			pad.Close();

			// Deleting a layout other than the current one removes that one alone.
			RegInfo info = new RegInfo();
			info.ReadRegistry();
			info.DeleteLayout("Play");
			// Names are lower-cased before comparing because subkey names keep whatever case they
			// were written in.
			Assert.Equal(new[] {"default", "work"}, Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ZALMETRO\FKeys").GetSubKeyNames().Select(n => n.ToLower()).OrderBy(n => n));
			Registry.SetValue(Root, "Layout", "Work");

			pad = Start();
			Assert.Equal(new[] {"F2", "F3", "F4"}, Names(pad));
			// Deleting the current layout shows Default again and leaves only its subkey.
			Click(pad, pad, "Delete Layout");
			Assert.Equal(4, Buttons(pad).Length);
			Assert.Equal(new[] {"default"}, Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ZALMETRO\FKeys").GetSubKeyNames().Select(n => n.ToLower()));
		}

		[Fact]
		public void SetupLaysThePadOutAgainAndKeepsOnTop()
		{
			FKeysForm pad = Start();
			When<Setup>(dlg =>
			{
				Find<NumericUpDown>(dlg, "nudColumns").Value = 3;
				Find<NumericUpDown>(dlg, "nudButtonWidth").Value = 50;
				Find<NumericUpDown>(dlg, "nudButtonHeight").Value = 30;
				Find<CheckBox>(dlg, "cbOnTop").Checked = false;
				Find<Button>(dlg, "btnOK").PerformClick();
			});
			Click(pad, pad, "Setup...");
			// 3 columns of 50 by 30 put button 3 at (0, 30), and 2 rows make the client area 150
			// by 60.
			Assert.Equal(new Point(0, 30), Buttons(pad)[3].Location);
			Assert.Equal(new Size(150, 60), pad.ClientSize);
			Assert.False(pad.TopMost);
			pad.Close();

			pad = Start();
			// After a restart button 2 sits at (2*50, 0), so the settings were stored along with
			// OnTop.
			Assert.Equal(new Point(100, 0), Buttons(pad)[2].Location);
			Assert.False(pad.TopMost);
		}
	}
}
