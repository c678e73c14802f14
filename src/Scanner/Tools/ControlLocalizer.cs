/*
 * Binds one Windows Forms control to a section of LocalizationManager's data. Localization runs
 * when the control gets its handle and whenever the static LocalizationManager.Localize event
 * fires after a new language loads. PerformLocalization copies strings into the control tree,
 * mirrors the layout for right-to-left languages when asked to, and then raises this component's
 * own Localize event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;

namespace SelvaRa.Scanner.Tools
{
    #region ControlLocalizer
    /// <summary>
    /// Summary description for ControlLocalizer.
    /// </summary>
    /// 

    [NeedRegister]
    [ToolboxItem(false)]
    public class ControlLocalizer : Component
    {
        private System.ComponentModel.Container components;
        private Control control;
        private bool needMirror;
        private bool mirrored;
        private string section;

        public event EventHandler Localize;	

        public ControlLocalizer(IContainer container)
        {
            components = null;
            section = string.Empty;
            needMirror = false;

            // Subscribing to a static event keeps this component reachable until Dispose removes
            // the handler.
            LocalizationManager.Localize += new EventHandler(LocalizationChanged);
            container.Add(this);
            InitializeComponent();
        }

        public ControlLocalizer()
        {
            components = null;
            section = string.Empty;
            needMirror = false;
            LocalizationManager.Localize += new EventHandler(LocalizationChanged);
            InitializeComponent();
        }

        public Control Control
        {
            get { return control; }
            set
            {
                if (value != control)
                {
                    if (control != null)
                    {
                        control.HandleCreated -= new EventHandler(ControlLoad);
                    }
                    control = value;
                    // A newly bound control starts unmirrored, so the next localization flips it
                    // if right-to-left is active.
                    mirrored = false;
                    if (control != null)
                    {
                        control.HandleCreated += new EventHandler(ControlLoad);
                    }
                    if (!DesignMode)
                    {
                        Form form = control as Form;
                        if (form != null)
                        {
                            form.RightToLeft = (LocalizationManager.RightToLeft) ? RightToLeft.Yes : RightToLeft.No;
                        }
                    }
                    
                }
            }
        }

		[DefaultValue(false)]
        public bool NeedMirror
        {
            get { return needMirror; }
            set { needMirror = value; }
        }

        public string Section
        {
            get { return section; }
            set { section = value; }
        }

        private void ControlLoad(object sender, EventArgs e)
        {
            PerformLocalization();		
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in the constructor.
                LocalizationManager.Localize -= new EventHandler(LocalizationChanged);
            }
            base.Dispose(disposing);
        }

        private void FormLoad(object sender, EventArgs e)
        {
            ((Form)control).RightToLeft = RightToLeft.Yes;	
        }

        public string GetString(string id, string defaultValue)
        {
            return GetString(id, defaultValue, false);
        }

        public string GetString(string id, string defaultValue, bool fontSetting)
        {
            return LocalizationManager.GetString(section, id, defaultValue, fontSetting);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        private void LocalizationChanged(object sender, EventArgs e)
        {
            PerformLocalization();
        }

        private void Mirror(Control control)
        {
            // Tab pages themselves are not moved; only the controls inside each page are mirrored.
            TabControl tc = control as TabControl;

            if (tc != null)
            {
                foreach(TabPage tp in tc.TabPages)
                {
                    Mirror(tp);
                }
            }
            else
            {
                foreach(Control child in control.Controls)
                {
                    // Each child is repositioned inside its parent before its own children are
                    // processed.
                    MirrorChild(child);
                    Mirror(child);
                }
            }
        }

        private void MirrorChild(Control child)
        {
            // Docked controls are skipped; their position comes from docking rather than from
            // Left.
            if (child.Dock != DockStyle.None) return;

            Control parent = child.Parent;
            AnchorStyles anchor = child.Anchor;

            child.Anchor = AnchorStyles.None;
            // Reflects the left edge across the parent's client width: with a width of 400, Left
            // 10 and Width 100, the new Left is 400 - 10 - 100 = 290.
            child.Left = parent.ClientRectangle.Width - child.Left - child.Width;

            AnchorStyles all = anchor;

            // Top and Bottom anchors are kept while Left and Right swap, so a control anchored
            // Top|Left ends up Top|Right.
            anchor &= (AnchorStyles.Top | AnchorStyles.Bottom);

            if ((all & AnchorStyles.Left) == AnchorStyles.Left)
            {
                anchor |= AnchorStyles.Right;
            }
            if ((all & AnchorStyles.Right) == AnchorStyles.Right)
            {
                anchor |= AnchorStyles.Left;
            }

            child.Anchor = anchor;
        }

        protected virtual void OnLocalize()
        {
            if (Localize != null)
            {
                Localize(this, EventArgs.Empty);
            }
        }

        public void PerformLocalization()
        {
            if ((control != null) && (!DesignMode))
            {
                LocalizationManager.LocalizeControl(control, section);
                // mirrored records whether the layout is currently flipped, and mirroring twice
                // restores it. Flipping only when mirrored differs from RightToLeft keeps the two
                // in step: a switch to a right-to-left language mirrors once, and a later switch
                // back mirrors again.
                if (NeedMirror && (LocalizationManager.RightToLeft != mirrored))
                {
                    Mirror(control);
                    mirrored = !mirrored;
                }
            }
            // The event is raised even when nothing was localized, as in design mode or with no
            // bound control.
            OnLocalize();
        }
    }
    #endregion
}
