/*
 * Binds one WinForms control to a section of the shared localization data and reapplies translated
 * property values when the control's handle is created or when LocalizationManager raises its
 * static Localize event. Both triggers go through PerformLocalization. It passes the control tree
 * to LocalizationManager.LocalizeControl, then mirrors child positions and anchors when
 * right-to-left layout switches on or off, and then raises this component's own Localize event.
 * The mirrored flag records which layout the children currently show.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using SelvaRa.Common;

namespace SelvaRa.Localize
{
	/// <summary>
	/// Summary description for ControlLocalizer.
	/// </summary>
	[ToolboxItem(true)]
	public class ControlLocalizer : System.ComponentModel.Component
	{
		private System.ComponentModel.Container components;
		private Control control;
		private bool needMirror;
		/// <summary>
		/// Holds whether the children are currently in mirrored layout. PerformLocalization
		/// compares it with the wanted state, so Mirror runs only when the layout changes.
		/// </summary>
		private bool mirrored;
		private string section;

		public ControlLocalizer(System.ComponentModel.IContainer container)
		{
			components = null;
			section = String.Empty;
			needMirror = false;
			LocalizationManager.Localize += new EventHandler(LocalizationChanged);
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public ControlLocalizer()
		{
			components = null;
			section = String.Empty;
			needMirror = false;
			LocalizationManager.Localize += new EventHandler(LocalizationChanged);
			InitializeComponent();
		}

		public Control Control
		{
			get
			{
				return this.control;
			}
			set
			{
				if (value == this.control)
					return;

				if (this.control != null)
					this.control.HandleCreated -= new EventHandler(ControlLoad);

				this.control = value;
				// A newly attached control has not been mirrored yet, so the next
				// PerformLocalization mirrors it if right-to-left layout is wanted.
				this.mirrored = false;

				if (this.control != null)
					this.control.HandleCreated += new EventHandler(ControlLoad);

				if (DesignMode)
					return;

				if ( this.control is Form )
				{
					((Form)this.control).RightToLeft =(LocalizationManager.RightToLeft)?RightToLeft.Yes:RightToLeft.No;
				}

			}
		}

		private void ControlLoad(object sender, EventArgs e)
		{
			PerformLocalization();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The static event holds a reference to this instance. Removing the handler stops
				// a disposed component from being kept alive and from relocalizing its control.
				LocalizationManager.Localize -= new EventHandler(LocalizationChanged);
			}
			base.Dispose(disposing);
		}

		private void FormLoad(object sender, EventArgs e)
		{
			((Form)this.control).RightToLeft = RightToLeft.Yes;
		}

		public void SetText(Control c,bool fontFormatted)
		{
			string txt = this.GetString(c.Name, c.Text,fontFormatted);
			c.Text = txt;			
		}

		public void SetText(Control c)
		{
			string txt = this.GetString(c.Name, c.Text,false);
			c.Text = txt;			
		}

		/// <summary>
		/// Menu items are looked up by their Tag converted to a string, because they are not keyed
		/// by Name as controls are.
		/// </summary>
		public void SetText(MenuItem c,bool fontFormatted)
		{
			string txt = this.GetString(StringFunctions.AsString(c.Tag), c.Text,fontFormatted);
			c.Text = txt;			
		}
		public void SetText(MenuItem c)
		{
			string txt = this.GetString(StringFunctions.AsString(c.Tag), c.Text,false);
			c.Text = txt;			
		}

		public string GetString(string id, string defaultValue)
		{			
			return GetString(id , defaultValue,false);
		}

		public string GetString(string id, string defaultValue,bool fontSetting)
		{
			return LocalizationManager.GetString(this.section, id, defaultValue,fontSetting);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}


		private void LocalizationChanged(object sender, EventArgs e)
		{
			PerformLocalization();
		}

		/// <summary>
		/// Mirroring is its own inverse: applying it twice restores the original positions and
		/// anchors. PerformLocalization relies on this to undo the mirrored layout.
		/// </summary>
		private void Mirror(Control control)
		{
			//recursively call Mirror for each child control
			if (control is TabControl)
			{
				// Tab pages fill their tab control, so only their contents are mirrored, not the
				// pages themselves.
				foreach (TabPage child in ((TabControl)control).TabPages)
				{
					Mirror(child);
				}
			}
			else
			{
				//for each child control just mirror the location and the anchor properties
				foreach (Control child in control.Controls)
				{
					MirrorChild(child);
					Mirror(child);
				}
			}
		}

		private void MirrorChild(Control child)
		{
			// Docked controls are skipped because docking alone places them.
			if (child.Dock != DockStyle.None)
				return;

			// Example: in a parent 300 wide, a child at Left 20 with Width 100 moves to 300 - 20 -
			// 100 = 180, so its right edge ends up 20 from the parent's right edge.
			Control parent = child.Parent;
			AnchorStyles anchor = child.Anchor;

			//first set the anchor to none, so the mirrored control 
			//won't get resized wrong
			child.Anchor = AnchorStyles.None;

			//mirror the location
			child.Left = parent.ClientRectangle.Width - child.Left - child.Width;

			//mirror the anchor
			AnchorStyles newAnchor = anchor;
			//clear right and left
			newAnchor &= AnchorStyles.Top | AnchorStyles.Bottom;

			// Left and right anchors are swapped: Left|Top becomes Right|Top, while Left|Right
			// keeps both sides.
			if ((anchor & AnchorStyles.Left) == AnchorStyles.Left)
				newAnchor |= AnchorStyles.Right;

			if ((anchor & AnchorStyles.Right) == AnchorStyles.Right)
				newAnchor |= AnchorStyles.Left;

			//set the mirrored anchor
			child.Anchor = newAnchor;
		}

		public event EventHandler Localize;

		protected virtual void OnLocalize()
		{
			if (this.Localize != null)
			{
				this.Localize(this, EventArgs.Empty);
			}	
		}

		/// <summary>
		/// Controls are kept mirrored while NeedMirror is set and the loaded file says RightToLeft is Yes;
		/// subscribers are notified even without a control.
		/// </summary>
		public void PerformLocalization()
		{
			if (this.control != null && !this.DesignMode)
			{
				LocalizationManager.LocalizeControl(this.control, this.section);
				bool wantMirror = this.NeedMirror && LocalizationManager.RightToLeft;
				// Example: with NeedMirror true and RightToLeft turning from No to Yes, wantMirror
				// is true and mirrored is false, so Mirror runs once. Turning back to No runs it
				// again, which restores the layout.
				if (wantMirror != this.mirrored)
				{
					Mirror(this.control);
					this.mirrored = wantMirror;
				}
			}
			OnLocalize();
		}

		[DefaultValue(false)]
		public bool NeedMirror
		{
			get
			{
				return this.needMirror;
			}
			set
			{
				this.needMirror = value;
			}
		}

		public string Section
		{
			get
			{
				return this.section;
			}
			set
			{
				this.section = value;
			}
		}

	}
}
