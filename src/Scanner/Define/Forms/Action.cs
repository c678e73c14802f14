/*
 * Binds a named command to WinForms menu items and toolbar buttons so one object drives them all.
 * Each ActionBind in binds mirrors the action's text, tooltip, checked, enabled and visible state
 * onto its control. The setters push changes to every bind through UpdateControls, but only when a
 * value really changes. A click on a bound control calls ExecuteAction, which raises Executing
 * first and lets a handler mark it handled to suppress Execute. Bind and Unbind keep the bind list
 * and each bind's back-reference to this action in step.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using SelvaRa.Common;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// Summary description for Action.
	/// </summary>
	public class Action
	{
		/// <summary>
		/// Raised by ExecuteAction unless an Executing handler marked the call handled; the main
		/// constructors combine the given handler into it.
		/// </summary>
		public event System.EventHandler Execute = null;

		/// <summary>
		/// Raised before Execute on every ExecuteAction, with arguments a handler can flag as
		/// handled.
		/// </summary>
		public event ExecutingEventHandler Executing = null;

		bool _checked;
		/// <summary>
		/// ActionBind objects, one per bound control, refreshed by UpdateControls.
		/// </summary>
		ArrayList binds;
		bool enabled;
		string name;
		Shortcut shortcut;
		bool showTextInToolBar;
		string text;
		string toolTip;
		bool visible;

		/// <summary>
		/// Registers the action in the collection before its fields are filled, then attaches
		/// execute; the overload below passes Shortcut.None.
		/// </summary>
		public Action(ActionCollection collection, string name, string text, string toolTip, bool showTextInToolBar, EventHandler execute, Shortcut shortcut)
		{
			binds = new ArrayList();

			enabled = true;
			visible = true;
			_checked = false;
			this.shortcut = Shortcut.None;

			collection.Add(this);

			this.name = name;
			this.text = text;
			this.toolTip = toolTip;
			this.showTextInToolBar = showTextInToolBar;
			Execute = (EventHandler)System.Delegate.Combine(Execute, execute);
			this.shortcut = shortcut;
		}

		public Action(ActionCollection collection, string name, string text, string toolTip, bool showTextInToolBar, EventHandler execute) : this(collection, name, text, toolTip, showTextInToolBar, execute, Shortcut.None ) {}

		public Action()
		{
			binds = new ArrayList();

			name = string.Empty;
			text = string.Empty;
			toolTip = string.Empty;
			showTextInToolBar = false;
			enabled = true;
			visible = true;
			_checked = false;
			shortcut = Shortcut.None;
		}

		public bool Checked
		{
			get { return _checked; }
			set
			{
				// Only an actual change refreshes the bound controls, so assigning the same value
				// again does nothing.
				if (_checked != value)
				{
					_checked = value;
					UpdateControls();
				}
			}
		}

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled != value)
				{
					enabled = value;
					UpdateControls();
				}
			}
		}

		/// <summary>
		/// Name, Shortcut and ShowTextInToolBar change without refreshing bound controls; their new
		/// values appear at the next refresh caused by another property or by Bind.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public Shortcut Shortcut
		{
			get { return shortcut; }
			set { shortcut = value; }
		}

		public bool ShowTextInToolBar
		{
			get { return showTextInToolBar; }
			set { showTextInToolBar = value; }
		}

		public string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					text = value;
					UpdateControls();
				}
			}
		}

		public string ToolTip
		{
			get { return toolTip; }
			set
			{
				if (toolTip != value)
				{
					toolTip = value;
					UpdateControls();
				}
			}
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible != value)
				{
					visible = value;
					UpdateControls();
				}
			}
		}

		/// <summary>
		/// Records the bind, gives it this action as owner, then refreshes every bind so the new
		/// control shows the current state at once.
		/// </summary>
		public void Bind(ActionBind bind)
		{
			binds.Add(bind);
			bind.SetAction(this);
			UpdateControls();
		}

		/// <summary>
		/// Wraps a ToolBarButton or MenuItem in the matching nested bind; any other object throws
		/// ArgumentException and needs its own ActionBind passed to Bind.
		/// </summary>
		public void BindControl(Object control)
		{
			if (control is ToolBarButton)
				Bind(new ToolBarButtonActionBind((ToolBarButton)control));
			else if (control is MenuItem)
				Bind(new MenuItemActionBind((MenuItem)control));
			else
				throw new ArgumentException("Object should be cast to ToolBarButton or MenuItem\nPlease use Bind function.");
		}

		/// <summary>
		/// Executing handlers run first; if any sets Handled, Execute is skipped, otherwise it runs
		/// with empty arguments.
		/// </summary>
		public void ExecuteAction()
		{
			ExecutingEventArgs ea = new ExecutingEventArgs();

			if (Executing != null)
				Executing(this, ea);

			if (Execute != null && !ea.Handled)
				Execute(this, System.EventArgs.Empty);
		}

		/// <summary>
		/// Finds the bind whose Component is the same object reference as control, or null.
		/// </summary>
		ActionBind GetBind(Object control)
		{
			foreach (ActionBind b in binds)
				if (b.Component == control)
					return b;
			return null;
		}

		/// <summary>
		/// Adds a plus after a leading modifier name, e.g. a text of CtrlS becomes Ctrl+S and AltF4
		/// becomes Alt+F4; other texts are returned unchanged.
		/// </summary>
		string ShortcutText(Shortcut s)
		{
			string text = StringFunctions.AsString(s);
			if (text.StartsWith("Ctrl"))
				return text.Insert(4, "+");
			if (text.StartsWith("Alt"))
				return text.Insert(3, "+");
			return text;
		}

		/// <summary>
		/// Clears the bind's owner before removing it, so later clicks on that control no longer
		/// execute this action.
		/// </summary>
		public void Unbind(ActionBind bind)
		{
			bind.SetAction(null);
			binds.Remove(bind);
			UpdateControls();
		}

		/// <summary>
		/// Detaches every bind and empties the list without refreshing, so the controls keep their
		/// last shown state.
		/// </summary>
		public void Unbind()
		{
			foreach (ActionBind b in binds)
				b.SetAction(null);
			binds.Clear();
		}

		/// <summary>
		/// Does nothing when the control was never bound.
		/// </summary>
		public void UnbindControl(Object control)
		{
			ActionBind bind = GetBind(control);
			if (bind != null)
				Unbind(bind);
		}

		void UpdateControls()
		{
			foreach (ActionBind bind in binds)
				bind.Update();
		}

		public delegate void ExecutingEventHandler(object sender, ExecutingEventArgs e);
		#region Nested
		/// <summary>
		/// Executes the action on the menu item's Click and copies text, visibility, enabled,
		/// checked state and shortcut onto it.
		/// </summary>
		class MenuItemActionBind : ActionBind
		{
			public MenuItemActionBind(MenuItem menuItem)
			{
				SetComponent(menuItem);
			}

			private MenuItem MenuItem
			{
				get { return Component as MenuItem; }
			}

			protected override void Bind()
			{
				// Called by SetComponent during construction, before SetAction, so clicks are
				// ignored until the action is set.
				MenuItem.Click += new EventHandler(MenuItem_Click);
			}

			void MenuItem_Click(object sender, EventArgs e)
			{
				if (Action != null)
					Action.ExecuteAction();
			}

			protected override void Unbind()
			{
				MenuItem.Click -= new EventHandler(MenuItem_Click);
			}

			public override void Update()
			{
				if (Action == null)
					return;

				MenuItem item = MenuItem;
				// An exception from any assignment is swallowed, and the assignments after it are
				// skipped.
				try
				{
					item.Text = Action.Text;
					item.Visible = Action.Visible;
					item.Enabled = Action.Enabled;
					item.Checked = Action.Checked;
					item.Shortcut = Action.Shortcut;
				
				
				}catch{}
			}
		}

		/// <summary>
		/// Listens on the parent toolbar, since ToolBarButton has no click event of its own; the
		/// button must already belong to a ToolBar when the bind is created, because Bind reads
		/// Parent.
		/// </summary>
		class ToolBarButtonActionBind : ActionBind
		{
			public ToolBarButtonActionBind(ToolBarButton toolBarButton)
			{
				SetComponent(toolBarButton);
			}

			private ToolBarButton ToolBarButton
			{
				get { return Component as ToolBarButton; }
			}

			protected override void Bind()
			{
				ToolBarButton.Parent.ButtonClick += new ToolBarButtonClickEventHandler(Parent_ButtonClick);
			}

			void Parent_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
			{
				// The toolbar reports clicks for all its buttons, so only clicks on this button
				// execute the action.
				if (ToolBarButton == e.Button && Action != null)
					Action.ExecuteAction();
			}

			protected override void Unbind()
			{
				ToolBarButton.Parent.ButtonClick -= new ToolBarButtonClickEventHandler(Parent_ButtonClick);
			}

			public override void Update()
			{
				if (Action == null)
					return;

				ToolBarButton button = ToolBarButton;
				// Checked maps to Pushed; the button text is overwritten only when
				// ShowTextInToolBar is set.
				button.Pushed = Action.Checked;
				button.Visible = Action.Visible;
				button.Enabled = Action.Enabled;
				button.ToolTipText = Action.ToolTip;
				if (Action.ShowTextInToolBar)
					button.Text = Action.Text;
				button.ToolTipText = Action.ToolTip;
				// Appends the readable shortcut, e.g. a tooltip Save and a shortcut text CtrlS
				// give Save Ctrl+S.
				if (Action.Shortcut != Shortcut.None)
					button.ToolTipText += " " + Action.ShortcutText(Action.Shortcut);

			}
		}
		#endregion
	}
}
